/*
 * Transition counterpart of the fix-token state controller. The worker runs under a cancellation
 * source owned by this controller instead of the stage token, and the transition index is fixed at
 * construction. Disposing the controller cancels that source.
 */
using System;
using System.Threading;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.WorkersInfra.StateMachine
{
    [Obsolete("Temporary solution until stage cancellation token is not fixed")]
    public class WorkerTransitionFixTokenWorkaroundController : TransitionControllerBase, IDisposable
    {
        private readonly IWorker _worker;
        private readonly TransitionIndex _transitionIndex;
        /// <summary>
        /// One source is shared by every transition action this instance builds, so a single Cancel
        /// stops them all.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public WorkerTransitionFixTokenWorkaroundController(IWorker worker, TransitionIndex transitionIndex)
        {
            this._worker = worker;
            this._transitionIndex = transitionIndex;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            return new LazyTaskAction(_worker.DoWorkAsync, _cts.Token);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return _transitionIndex;
        }

        public void Dispose()
        {
            // The source is not recreated, so transition actions built after Dispose get a token
            // that is already cancelled.
            _cts.Cancel();
        }
    }
}
