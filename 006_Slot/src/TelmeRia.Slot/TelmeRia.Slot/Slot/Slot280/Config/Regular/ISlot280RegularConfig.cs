/*
 * Holds integer settings for regular play: reel and line counts, a games count, and delays and an
 * anticipation length.
 */
namespace TelmeRia.Slot.Slot.Slot280.Config.Regular
{
    public interface ISlot280RegularConfig
    {
        int ReelCount { get; }
        int LineCount { get; }
        int ReelStopDelay { get; }
        int GamesCount { get; }
        int WinboxUpdateDelay { get; }
        int SuperFreeSpinsAnticipationLength { get; }
    }
}
