/*
 * Start-slot popup controller that also closes the popup when the player releases a touch anywhere
 * on the screen, but only when the popup was opened manually. For the automatic opening, the base
 * class handles the touch.
 */
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using Monosyne.Input;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Controllers
{
    public class DynamicCloseOnScreenPressStartSlotPopupController : DynamicCloseStartSlotPopupControllerBase
    {
        public DynamicCloseOnScreenPressStartSlotPopupController(
            AbstractTouchTranslator touchTranslator,
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            DynamicCloseStartPopupState startPopupState)
            : base(slotUiControlFactory, stageHolder, startPopupState, touchTranslator)
        { }

        protected override void RegisterCloseLogic()
        {
            if (!StartPopupState.IsStart)
            {
                TouchTranslator.TouchPanel.Up += OnScreenClick;
            }
        }

        private void OnScreenClick(Touch arg1, Touch arg2)
        {
            OnClose();
        }

        /// <summary>
        /// Removes the handler whether or not RegisterCloseLogic added it, and does so before the
        /// base dispose runs.
        /// </summary>
        protected override void OnDispose()
        {
            TouchTranslator.TouchPanel.Up -= OnScreenClick;
            
            base.OnDispose();
        }
    }
}
