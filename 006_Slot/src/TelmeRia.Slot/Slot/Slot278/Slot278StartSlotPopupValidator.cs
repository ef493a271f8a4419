using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// The start slot popup shows on a regular spin only: not in a bonus, a scatter game, free spins or re-spins
    /// (Slot278's "ShowStartPopup" condition).
    /// </summary>
    public class Slot278StartSlotPopupValidator : IStartSlotPopupValidator
    {
        public bool IsEnable(SpinResponse current)
        {
            return !current.IsBonus
                   && !current.IsScatter
                   && current.FreeSpins.Count == 0
                   && current.ReSpinCount == 0;
        }
    }
}
