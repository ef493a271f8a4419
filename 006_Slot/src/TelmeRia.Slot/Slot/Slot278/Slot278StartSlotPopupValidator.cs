using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// The start slot popup of the respins machines: not shown while a bonus, a scatter, free spins or respins go on.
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
