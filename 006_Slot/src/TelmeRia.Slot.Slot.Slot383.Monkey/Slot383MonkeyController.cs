/*
 * Wraps the scene's "monkey_states" control node and posts named state machine events to it. The
 * node is found on first use, and at that moment the controller subscribes so that a finished
 * scatter_fake action starts a new idle. Dispose removes that subscription. Most async variants
 * post an event and then wait a fixed time on GameTimer rather than awaiting the animation itself;
 * IdleAsync is the exception and awaits the posted event. StartIdleAnimation picks idle_1 or
 * idle_2 by a configured probability.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot383.Configs;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot383.Monkey
{
    public class Slot383MonkeyController : IDisposable
    {
        /// <summary>
        /// Fixed wait values for GameTimer.Wait: 600 after scatter, and 2500 after scatter_fake and
        /// also after idle_3.
        /// </summary>
        private const int _scatterDelay = 600;
        private const int _scatterFakeDelay = 2500;

        private readonly Slot383MonkeyAnimationProbabilityConfig _animationProbabilityConfig;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Lazy<ControlNode> _node;

        public Slot383MonkeyController(Slot383MonkeyAnimationProbabilityConfig animationProbabilityConfig,
            ISlotSceneProvider sceneProvider)
        {
            _animationProbabilityConfig = animationProbabilityConfig;
            _sceneProvider = sceneProvider;
            // Lazy keeps construction from touching the scene; the lookup and subscription happen
            // on the first event.
            _node = new Lazy<ControlNode>(Initialize);
        }

        private ControlNode Initialize()
        {
            var controlNode = _sceneProvider.SlotScene.FindById<ControlNode>("monkey_states");
            
            controlNode.Actions["scatter_fake"].Done += StartIdleAnimation;

            return controlNode;
        }

        /// <summary>
        /// Event name is built from the mode, e.g. mode 2 posts "idle_2".
        /// </summary>
        public void Idle(int mode)
        {
            _node.Value.PostStateMachineEvent($"idle_{mode}");
        }

        public Task IdleAsync(int mode, CancellationToken token)
        {
            return _node.Value.PostStateMachineEventAsync($"idle_{mode}", token).WithCancellation(token);
        }

        /// <summary>
        /// The wait uses the scatter-fake duration, and unlike the other async variants it is not
        /// wrapped in WithCancellation.
        /// </summary>
        public Task Idle3Async(CancellationToken token)
        {
            _node.Value.PostStateMachineEvent("idle_3");
            return Monosyne.GameTimer.Wait(_scatterFakeDelay, token: token);
        }

        /// <summary>
        /// If the StartGameProbability roll succeeds, idle_1 is posted; otherwise idle_2.
        /// </summary>
        public void StartIdleAnimation()
        {
            if (Utils.IsInProbability(_animationProbabilityConfig.StartGameProbability))
            {
                Idle(1);
            }
            else
            { 
                Idle(2);
            }
        }

        public Task ScatterAsync(CancellationToken token)
        {
            _node.Value.PostStateMachineEvent("scatter");
            return Monosyne.GameTimer.Wait(_scatterDelay, token: token).WithCancellation(token);
        }

        public void Scatter()
        {
            _node.Value.PostStateMachineEvent("scatter");
        }

        public void ScatterFake()
        {
            _node.Value.PostStateMachineEvent("scatter_fake");
        }

        public Task ScatterFakeAsync(CancellationToken token)
        {
            _node.Value.PostStateMachineEvent("scatter_fake");
            return Monosyne.GameTimer.Wait(_scatterFakeDelay, token: token).WithCancellation(token);
        }

        public void Win()
        {
            _node.Value.PostStateMachineEvent("win");
        }

        public void Anticipation()
        {
            _node.Value.PostStateMachineEvent("ant");
        }

        public void Default()
        {
            _node.Value.PostStateMachineEvent("default");
        }

        public void Dispose()
        {
            // Checking IsValueCreated first avoids running Initialize here, which would look up
            // the node and subscribe just to unsubscribe.
            if (!_node.IsValueCreated || _node.Value == null)
            {
                return;
            }

            _node.Value.Actions["scatter_fake"].Done -= StartIdleAnimation;
        }
    }
}
