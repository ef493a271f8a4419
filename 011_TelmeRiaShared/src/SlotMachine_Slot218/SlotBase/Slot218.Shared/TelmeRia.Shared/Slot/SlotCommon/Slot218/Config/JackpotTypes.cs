/*
 * Jackpot tiers with implicit values 0 to 3 in declaration order, so reordering the members
 * changes their numeric values.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot218
{
    public enum JackpotTypes
    {
        Mini,
        Minor,
        Major,
        Mega
    }
}
