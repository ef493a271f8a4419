/*
 * Returns a Slot354 chip value as a long for an icon id and position, with both flags off by
 * default.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash
{
    public interface ISlot354ChipsValueProvider
    {
        long GetChipValue(int iconId, Point position, bool isValueCollection = false, bool isJackpot = false);
    }
}
