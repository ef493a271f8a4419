/*
 * Legacy controller for the opening free-spins popup. It shares the start base and start data with
 * the retrigger controller and, unlike it, puts the popup into its default visual state.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start
{
    [System.Obsolete("Dont use in new machines, its only for backward compatibility to old structure. Use SeparatePopups structure instead")]
    public class MultipleStatesFreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupControllerBase
    {
        public MultipleStatesFreeSpinsStartPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            Slots.Common.StagesBase.IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto)
            : base(slotUiControlFactory, stageHolder, startFreeSpinDto) { }

        /// <summary>
        /// Swapping this call is what would turn this controller into the retrigger variant.
        /// </summary>
        protected override void SetPopupShowState()
        {
            Popup.ShowDefaultState();
        }
    }
}
