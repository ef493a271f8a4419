/*
 * The Frank icon id plus the minimum and maximum icon counts for a win.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276FrankConfig
    {
        int FrankIconId { get; }

        int MinIconCountForWin { get; }
        int MaxIconCountForWin { get; }
    }
}
