/*
 * Three free-spins feature kinds numbered 0 to 2 by declaration order, so their order matters
 * wherever the numeric values are stored.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot231
{
    public enum FreeSpinsFeature
    {
        Multiplier,
        WildReel,
        Wilds
    };
}
