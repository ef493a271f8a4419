/*
 * End-of-free-spins popup controller that sets the spin count and win amount, then picks the popup
 * state from the win amount and the DTO's super flag.
 */
using System;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307FreeSpinsEndPopupController : MultipleStatesFreeSpinsEndPopupControllerBase<EndFreeSpinsPopup>
    {
        private readonly Boolean _isSuperFs;
        public Slot307FreeSpinsEndPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            Slot307EndFreeSpinDto freeSpinDto
        ) : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
            _isSuperFs = freeSpinDto.IsSuperFreeSpins;
        }

        protected override void CustomizePopup(EndFreeSpinsPopup popup)
        {
            popup.SetFreeSpinCount(FreeSpinDto.TotalFreeSpinsCount);
            popup.SetWinAmount(FreeSpinDto.FreeSpinsWinAmount);
            // Any positive win shows "win_super" when the super flag was set and the standard win
            // state otherwise. A win of 0 or less shows the lose state whatever the flag says.
            if (FreeSpinDto.FreeSpinsWinAmount > 0)
            {
                if (_isSuperFs)
                    popup.ShowCustomState("win_super");
                else
                    popup.ShowWinState();
            }
            else 
                popup.ShowLoseState();
        }
    }
}
