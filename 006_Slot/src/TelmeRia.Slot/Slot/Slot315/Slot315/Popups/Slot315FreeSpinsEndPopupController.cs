/*
 * End-of-free-spins controller for the Slot315 popup type. After the base customization it passes
 * the DTO's free spin mode id to the popup, so mode 1 shows the super state.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    internal class Slot315FreeSpinsEndPopupController
        : MultipleStatesFreeSpinsEndPopupControllerBase<Slot315EndFreeSpinsPopup>
    {
        public Slot315FreeSpinsEndPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            EndFreeSpinsPopupDto freeSpinDto)
            : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
        }

        protected override void CustomizePopup(Slot315EndFreeSpinsPopup popup)
        {
            // Base customization runs first, so the mode-specific state is applied on top of it.
            base.CustomizePopup(popup);
            Popup.SetFreeSpinsMode(FreeSpinDto.FreeSpinModeId);
        }
    }
}
