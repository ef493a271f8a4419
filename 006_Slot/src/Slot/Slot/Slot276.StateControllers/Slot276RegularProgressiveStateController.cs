/*
 * Ties the Progressive game state to the progressive controller. Entering the state runs
 * UpdateProgressAsync as a lazy task action with the current stage's cancellation token.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot276.Progressive;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot276.StateControllers
{
    public class Slot276RegularProgressiveStateController : StateMachineStateControllerBase
    {
        private readonly IStageHolder _stageHolder;
        private readonly Slot276ProgressiveController _progressiveController;

        protected override string StateName => "Progressive";

        public Slot276RegularProgressiveStateController(
            IStageHolder stageHolder,
            Slot276ProgressiveController progressiveController)
        {
            _stageHolder = stageHolder;
            _progressiveController = progressiveController;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // The stage token is read each time the enter action is built. The controller receives
            // whatever token the action passes to the lambda.
            return new LazyTaskAction(
                token => _progressiveController.UpdateProgressAsync(token),
                _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
