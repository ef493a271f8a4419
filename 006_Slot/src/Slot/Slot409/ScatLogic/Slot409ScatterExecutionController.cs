/*
 * Runs the scatter sequence: all scatter fly animations in parallel, then the bowl progressive
 * update, or an empty action when there is nothing to update. One variant starts it without
 * waiting, the other returns a task.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Helpers;
using Monosyne.Ext;
using Monosyne;
using TelmeRia.Slot.Slot.Slot409.Progressive;

namespace TelmeRia.Slot.Slot.Slot409.ScatLogic
{
    public class Slot409ScatterExecutionController
    {
        private readonly IFramePulse _framePulse;
        private readonly Slot409ScatController _scatController;
        private readonly Slot409BowlProgressiveController _bowlProgressiveController;

        public Slot409ScatterExecutionController(
            IFramePulse framePulse,
            Slot409ScatController scatController,
            Slot409BowlProgressiveController bowlProgressiveController)
        {
            _framePulse = framePulse;
            _scatController = scatController;
            _bowlProgressiveController = bowlProgressiveController;
        }

        /// <summary>
        /// The actions are built fresh on each call. The activator starts them on the frame pulse
        /// and returns at once, so the caller gets no completion signal.
        /// </summary>
        public void ExecuteScatProcess()
        {
            var sequenceAction = new SequenceInterval(
                _scatController.GetFlyAction(),
                _bowlProgressiveController.GetUpdateOrEmptyAction());
            new ActionActivator(_framePulse, sequenceAction).Start();
        }

        /// <summary>
        /// Builds the same sequence as ExecuteScatProcess. The returned task completes when the
        /// sequence ends on the frame pulse, or ends early when the token is cancelled.
        /// </summary>
        public Task ExecuteScatProcessAsync(CancellationToken token)
        {
            var sequenceAction = new SequenceInterval(
                _scatController.GetFlyAction(),
                _bowlProgressiveController.GetUpdateOrEmptyAction());
            return TaskHelpers.WithCancellation(_framePulse.StartActionAsync(sequenceAction, token), token);
        }
    }
}
