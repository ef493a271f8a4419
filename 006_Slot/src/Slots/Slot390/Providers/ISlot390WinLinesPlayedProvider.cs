/*
 * A settable flag that records whether the win-line action has completed.
 */
namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public interface ISlot390WinLinesPlayedProvider
    {
        bool WinLineActionCompleted { get; set; }
    }
}
