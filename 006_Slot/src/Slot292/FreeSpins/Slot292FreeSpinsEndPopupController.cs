/*
 * End popup controller that copies the watermark win count from Slot292EndFreeSpinDto and writes
 * it onto the Slot292EndFreeSpinsPopup during customization.
 */
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    public class Slot292FreeSpinsEndPopupController : MultipleStatesFreeSpinsEndPopupControllerBase<Slot292EndFreeSpinsPopup>
    {
        public int WatermarkWinCount { get; }

        public Slot292FreeSpinsEndPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            IStageHolder stageHolder, 
            Slot292EndFreeSpinDto freeSpinDto)
            : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
            WatermarkWinCount = freeSpinDto.WatermarkWinCount;
        }

        protected override void CustomizePopup(Slot292EndFreeSpinsPopup popup)
        {
            // The counter is written before the base customization runs, so anything the base does
            // with the popup already sees it set.
            popup.SetWatermarkCount(WatermarkWinCount);
            
            base.CustomizePopup(popup);
        }
    }
}
