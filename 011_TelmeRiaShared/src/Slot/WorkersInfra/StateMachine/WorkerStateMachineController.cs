/*
 * Adapts an IWorker into a state of the game state machine. Entering the state named in the
 * constructor runs the worker as a lazy task action, cancellable through the current stage's
 * cancellation token.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.WorkersInfra.StateMachine
{
    public class WorkerStateMachineController : StateMachineStateControllerBase
    {
        protected override string StateName { get; }
        private readonly IWorker _worker;
        private readonly IStageHolder _stageHolder;

        public WorkerStateMachineController(IWorker worker, IStageHolder stageHolder, string stateName)
        {
            this._worker = worker;
            this._stageHolder = stageHolder;
            this.StateName = stateName;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // The token is read each time the state is entered, not at construction, so it belongs
            // to whichever stage is current at that moment.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            return new LazyTaskAction(_worker.DoWorkAsync, token);
        }
    }
}
