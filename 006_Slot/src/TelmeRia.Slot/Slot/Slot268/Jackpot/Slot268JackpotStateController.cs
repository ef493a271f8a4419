/*
 * Binds jackpot progress updating to the "Jackpot" state. On entry it runs the injected
 * controller's UpdateProgressAsync as an interval action, with the current stage's cancellation
 * token.
 */
using System.Threading;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot
{
    /// <summary>The "Jackpot" state: the jackpots' progress is brought up to date.</summary>
    public class Slot268JackpotStateController : StateMachineStateControllerBase
    {
        private readonly ISlot268JackpotProgressiveController _progressiveController;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => "Jackpot";

        public Slot268JackpotStateController(ISlot268JackpotProgressiveController progressiveController, IStageHolder stageHolder)
        {
            _progressiveController = progressiveController;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // The token is taken when the enter action is built, so it belongs to the stage that
            // is current at that moment.
            CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
            // A method group is passed, not a task, so UpdateProgressAsync is called by the action
            // when it runs rather than here.
            return new LazyTaskAction(_progressiveController.UpdateProgressAsync, token);
        }
    }
}
