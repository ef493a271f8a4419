/*
 * Drives the move from idle into free spins. The start-free-spins popup is shown first, and only
 * after it completes does the scene switch to free-spin presentation.
 */
namespace TelmeRia.Slot.Slot.Slot270.Transitions
{
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
    using TelmeRia.Slot.MultiEngine.SlotSwitch;
    using TelmeRia.Slot.Slot.Slot270.Popups;
    using TelmeRia.Core.Actions;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;

    using global::Monosyne.Actions;
    using global::Monosyne.Actions.Interval;

    using Slots.Common.StagesBase;

    using SpinResponse = TelmeRia.Core.ReelNetAPI.SpinResponse;

    internal class Slot270BookToFreeSpinsTransitionController : TransitionControllerBase
    {
        private readonly ISlotSwitcherController _slotSwitcher;
        private readonly IStageHolder _stageHolder;
        private readonly ISlot270StartFreeSpinsPopupController _freeSpinsPopupController;

        public Slot270BookToFreeSpinsTransitionController(
            ISlotSwitcherController slotSwitcher,
            IStageHolder stageHolder,
            ISlot270StartFreeSpinsPopupController freeSpinsPopupController)
        {
            _slotSwitcher = slotSwitcher;
            _stageHolder = stageHolder;
            _freeSpinsPopupController = freeSpinsPopupController;
        }

        internal override AbstractIntervalAction BuildTransitionAction()
        {
            // The cancellation token comes from the stage that is current when the transition is
            // built, and is handed to the popup task.
            var showPopup = new LazyTaskAction(token =>
                    _freeSpinsPopupController.ShowStartFreeSpinsPopupAsync(0, token),
                _stageHolder.CurrentStage.StageCancellationToken);

            // The sequence order keeps the scene switch from happening before the popup action
            // ends.
            var transition = new SequenceInterval(showPopup,
                    new FuncIntervalAction(this._slotSwitcher.SwitchToFreeSpins));
            return transition;
        }

        protected override TransitionIndex GetTransitionIndex()
        {
            // Binds this controller to the BeginFreeSpinToFreeSpin transition from the "Idle"
            // state to the "FreeSpin" state.
            return TransitionIndex.FromType<BeginFreeSpinToFreeSpin<SpinResponse>>("Idle",
                "FreeSpin");
        }
    }
}
