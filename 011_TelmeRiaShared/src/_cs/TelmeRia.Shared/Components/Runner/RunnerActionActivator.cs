/*
 * Runs one interval action on the scene's frame pulse and ties its end to an Awaiter. Start takes
 * a reference on the awaiter, then builds and starts an ActionActivator. When the action raises
 * Done, ActionOnDone unhooks itself, drops the activator and releases that reference.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components
{
    using System.Threading;
    using TelmeRia.Core;

    internal class RunnerActionActivator
    {
        private readonly AbstractNode _scene;
        private Awaiter<bool> _animationAwaiter;

        private ActionActivator _animationActivator;
        private CancellationToken _cancellationToken;

        public RunnerActionActivator(AbstractNode scene, CancellationToken cancellationToken)
        {
            _scene = scene;
            _cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Reads false both before Start and after the action finishes, because ActionOnDone sets
        /// the activator back to null.
        /// </summary>
        public bool IsAnimationStarted => _animationActivator?.Started == true;

        public void Start(AbstractIntervalAction action, Awaiter<bool> awaiter)
        {
            _animationAwaiter = awaiter;
            _animationAwaiter.AddRef();

            _animationActivator = new ActionActivator(_scene.GetFramePulse(), action);
            _animationActivator.Action.Done += ActionOnDone;
            _animationActivator.Start();
        }

        private void ActionOnDone()
        {
            _animationActivator.Action.Done -= ActionOnDone;
            _animationActivator = null;

            _animationAwaiter.Release();
            _animationAwaiter = null;
        }
    }
}
