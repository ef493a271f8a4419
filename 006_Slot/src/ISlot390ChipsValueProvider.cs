/*
 * Returns a long chip value for an icon id at a grid Point. The value-collection and jackpot flags
 * both default to false.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.CashIcons
{
    public interface ISlot390ChipsValueProvider
    {
        long GetChipValue(int iconId, Point position, bool isValueCollection = false, bool isJackpot = false);
    }
}
