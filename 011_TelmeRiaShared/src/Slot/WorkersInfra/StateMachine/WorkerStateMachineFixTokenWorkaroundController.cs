/*
 * Adapts an IWorker into a state-machine state, like the stage-token controller. Here every entry
 * action uses one cancellation source owned by this controller instead of the stage token, so the
 * worker is cancelled only when the controller is disposed.
 */
using System;
using System.Threading;
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.WorkersInfra.StateMachine
{
    [Obsolete("Temporary solution until stage cancellation token is not fixed")]
    public class
        WorkerStateMachineFixTokenWorkaroundController : StateMachineStateControllerBase, IDisposable
    {
        protected override string StateName { get; }
        private readonly IWorker _worker;
        /// <summary>
        /// One source is shared by every entry action this instance creates, so one Cancel reaches
        /// all of them.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public WorkerStateMachineFixTokenWorkaroundController(IWorker worker, string stateName)
        {
            this._worker = worker;
            this.StateName = stateName;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            return new LazyTaskAction(_worker.DoWorkAsync, _cts.Token);
        }

        public void Dispose()
        {
            // The source is never reset or replaced, so any state entry after Dispose gets a token
            // that is already cancelled.
            _cts.Cancel();
        }
    }
}
