/*
 * An icon value lookup with the same parameters as GetChipValue plus a withMultipliers flag. All
 * three flags default to false.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public interface ISlot390StickyValueProvider
    {
        long GetIconValue(
            int iconId,
            Point position,
            bool isValueCollection = false,
            bool isJackpot = false,
            bool withMultipliers = false);
    }
}
