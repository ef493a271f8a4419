/*
 * Start-slot popup controller that closes itself when an animation state finishes.
 * RegisterCloseLogic finds the popup state machine's state whose id is ManualOpenState and calls
 * OnClose when that state's enter action is done. OnDispose removes the handler before the base
 * dispose runs.
 */
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Ui;
using Monosyne.Fsm;
using Monosyne.Input;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Controllers
{
    public class DynamicCloseAutoCloseStartSlotPopupController : DynamicCloseStartSlotPopupControllerBase
    {
        /// <summary>
        /// Kept as a field so that OnDispose unsubscribes from the same state instance it
        /// subscribed to.
        /// </summary>
        private AbstractState _animState;

        public DynamicCloseAutoCloseStartSlotPopupController(AbstractTouchTranslator touchTranslator, ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, DynamicCloseStartPopupState startPopupState) : base(slotUiControlFactory, stageHolder, startPopupState, touchTranslator)
        {
        }

        protected override void RegisterCloseLogic()
        {
            _animState = _popup.StateMachine.FindStateById<AbstractState>(ManualOpenState);
            _animState.EnterAction.Done += OnClose;
        }

        protected override void OnDispose()
        {
            _animState.EnterAction.Done -= OnClose;
            base.OnDispose();
        }
    }
}
