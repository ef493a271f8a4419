/*
 * String keys for Slot354 workers, each constant's value equal to its own name.
 */
namespace TelmeRia.Slot.Slot.Slot354.Module
{
    public static class Workers
    {
        public const string SlotStop = "SlotStop";
        public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
        public const string BeginFreeSpinsCounter = "BeginFreeSpinsCounter";
    }
}
