/*
 * Describes one frame state change as a string Point, int From and To values, and a long win
 * amount.
 */
namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data
{
    public interface ISlot369FrameStateChange
    {
        string Point { get; set; }
        int From { get; set; }
        int To { get; set; }
        long WinAmount { get; set; }
    }
}
