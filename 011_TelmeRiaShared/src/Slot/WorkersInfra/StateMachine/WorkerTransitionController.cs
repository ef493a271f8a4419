/*
 * Adapts an IWorker into a state-machine transition. The transition action runs the worker as a
 * lazy task action under the current stage's cancellation token, and GetTransitionIndex reports
 * the index given at construction.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.WorkersInfra.StateMachine
{
    public class WorkerTransitionController : TransitionControllerBase
    {
        private readonly IWorker _worker;
        private readonly IStageHolder _stageHolder;
        private readonly TransitionIndex _transitionIndex;

        public WorkerTransitionController(IWorker worker, IStageHolder stageHolder, TransitionIndex transitionIndex)
        {
            this._worker = worker;
            this._stageHolder = stageHolder;
            this._transitionIndex = transitionIndex;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // The token is read when the transition action is built, not when the controller is
            // constructed, so it follows the stage that is current at that moment.
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            return new LazyTaskAction(_worker.DoWorkAsync, token);
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            return _transitionIndex;
        }
    }
}
