/*
 * Allows the start popup only for a plain spin: no bonus, no scatter, no free spins and no respins
 * left.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;

namespace TelmeRia.Slot.Slot.Slot74.StartPopup
{
    public class Slot74StartSlotPopupValidator : IStartSlotPopupValidator
    {
        public bool IsEnable(SpinResponse current)
        {
            return !current.IsBonus
                   && !current.IsScatter
                   && current.FreeSpins.Count <= 0
                   && !(current.ReSpinCount > 0);
        }
    }
}
