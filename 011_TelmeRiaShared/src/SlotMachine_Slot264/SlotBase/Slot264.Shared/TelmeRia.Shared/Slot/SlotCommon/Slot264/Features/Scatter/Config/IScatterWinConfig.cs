/*
 * Holds one int, the minimum icon count for a scatter win.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot264
{
    public interface IScatterWinConfig
    {
        int MinIconsToWin { get; }
    }
}
