/*
 * Start popup controller that picks the shown state from the super free-spins flag. The flag is
 * copied from the data object at construction, and the custom super state or the default state is
 * chosen on display.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.Start.Data;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.Start.Controllers
{
    public class Slot278FreeSpinsStartPopupController : MultipleStatesFreeSpinsStartPopupControllerBase
    {
        /// <summary>
        /// Copied once in the constructor, so later changes to the data object are not seen here.
        /// </summary>
        private bool IsSuperFreeSpins { get; }

        public Slot278FreeSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            Slot278StartFreeSpinsDto startFreeSpinDto)
            : base(slotUiControlFactory, stageHolder, startFreeSpinDto)
        {
            IsSuperFreeSpins = startFreeSpinDto.IsSuperFreeSpins;
        }

        protected override void SetPopupShowState()
        {
            // A cancellation while switching state is swallowed, so the popup may be left without
            // a state instead of the error reaching the base class.
            try
            {
                if (IsSuperFreeSpins)
                {
                    Popup.ShowCustomState("freespins_super");
                }
                else
                {
                    Popup.ShowDefaultState();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
