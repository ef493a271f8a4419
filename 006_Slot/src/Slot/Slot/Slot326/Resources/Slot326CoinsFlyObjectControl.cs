/*
 * Control for the flying-coins scene object, loaded from the "slot/coins.object" resource. It
 * exposes its node, position, angle and state-machine events to the fly processor and factory. It
 * also builds the action that moves the coins to a target while a state animation plays.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;
using static Monosyne.Ext.ActionExtensions;
using static Monosyne.Ext.DeprecatedCommonNodeExtensions;

namespace TelmeRia.Slot.Slot.Slot326.Resources
{
    [SlotResource("slot/coins.object")]
    public class Slot326CoinsFlyObjectControl : UiControl, ISlot326CoinsFlyObjectControl
    {
        public Slot326CoinsFlyObjectControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public AbstractNode Node => this;

        public AbstractIntervalAction GetFlyActionWithState(AbstractNode flyTarget, string state)
        {
            // The move takes the state animation's duration so both end together, and the delay
            // keeps the parallel running at least that long; e.g. a 600 ms state gives a 600 ms
            // move and a 600 ms delay.
            var action = _sceneObject.GetStateMachineAction(state);
            var actionDuration = action.DurationInMilliseconds;
            var moveAction = _sceneObject.GetMoveAction(flyTarget, (int)actionDuration);
            return new ParallelInterval(action, moveAction, new DelayAction(actionDuration));
        }

        /// <summary>
        /// Writes the node's transform directly; the factory calls it once, right after creation.
        /// </summary>
        public void SetPosition(Vector2D position) =>
            TransformModel.Position = position;

        public void SetAngle(float angle) =>
            TransformModel.Angle = angle;

        public void PostEvent(string eventName) =>
            _sceneObject.PostStateMachineEvent(eventName);

        public async Task PostEventAsync(string eventName, CancellationToken token) =>
            await _sceneObject.PostStateMachineEventAsync(eventName, token);
    }
}
