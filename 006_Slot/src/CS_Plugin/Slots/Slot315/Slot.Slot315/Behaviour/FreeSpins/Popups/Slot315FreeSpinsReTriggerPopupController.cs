/*
 * Retrigger popup controller for Slot315 that picks the popup's display state from the free-spin
 * mode carried in the start DTO.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.ReTrigger;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    internal class Slot315FreeSpinsReTriggerPopupController : MultipleStatesFreeSpinsReTriggerPopupController
    {
        public Slot315FreeSpinsReTriggerPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto) : base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
        }

        /// <summary>
        /// Mode 1 shows the custom state freespins_super_add. Any other mode falls back to the base
        /// controller's show state.
        /// </summary>
        protected override void SetPopupShowState()
        {
            if (StartFreeSpinDto.FreeSpinModeId == 1)
            {
                Popup.ShowCustomState("freespins_super_add");
            }
            else
            {
                base.SetPopupShowState();
            }
        }
    }
}
