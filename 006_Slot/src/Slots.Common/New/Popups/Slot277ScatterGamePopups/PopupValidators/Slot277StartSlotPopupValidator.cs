/*
 * Allows the start-slot popup only for a plain response that is neither bonus nor scatter and has
 * zero free spins, so a FreeSpins.Count of 3 disables it.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Slot.Slot277.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot277.StartPopup
{
    public class Slot277StartSlotPopupValidator : IStartSlotPopupValidator
    {
        public bool IsEnable(SpinResponse current)
        {
            return !current.IsBonus
                   && !current.IsScatter
                   && current.FreeSpins.Count == 0;
        }
    }
}
