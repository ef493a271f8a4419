using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// The start slot popup of Slot278 (and the slots that take its rule) shows only when the slot opens in its base game:
    /// no bonus, no scatter game and no free spins under way.
    /// </summary>
    public class Slot278StartSlotPopupValidator : IStartSlotPopupValidator
    {
        public bool IsEnable(SpinResponse current)
        {
            return !current.IsBonus
                   && !current.IsScatter
                   && current.FreeSpins.Count == 0;
        }
    }
}
