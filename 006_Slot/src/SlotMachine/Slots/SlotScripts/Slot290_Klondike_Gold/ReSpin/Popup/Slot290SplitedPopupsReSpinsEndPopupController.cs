/*
 * Customizes the shared re-spin end popup for this slot by putting it into a win or a lose state
 * after the base customization has run.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.End;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.End;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Popup
{
    public class Slot290SplitedPopupsReSpinsEndPopupController : SplitedPopupsReSpinsEndPopupController
    {
        public Slot290SplitedPopupsReSpinsEndPopupController(ISlotUiControlFactory slotUiControlFactory,
                                                             IStageHolder stageHolder,
                                                             EndReSpinPopupDto reSpinPopupDto)
            : base(slotUiControlFactory, stageHolder, reSpinPopupDto)
        {
        }

        protected override void CustomizePopup(EndReSpinsPopup popup)
        {
            base.CustomizePopup(popup);
            // A win amount of zero or less shows the lose state.
            if (ReSpinPopupDto.WinAmount > 0)
            {
                popup.SetState("win");
            }
            else
            {
                popup.SetState("lose");
            }
        }
    }
}
