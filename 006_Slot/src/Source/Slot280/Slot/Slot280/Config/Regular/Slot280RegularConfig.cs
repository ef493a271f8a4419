/*
 * Settable base-game defaults: 5 reels by 3 lines, 4 games, and timing values for reel stops,
 * winbox updates and the super free-spins anticipation.
 */
namespace TelmeRia.Slot.Slot.Slot280.Config.Regular
{
    internal class Slot280RegularConfig : ISlot280RegularConfig
    {
        public int ReelCount { get; set; } = 5;
        public int LineCount { get; set; } = 3;
        public int ReelStopDelay { get; set; } = 70;
        public int GamesCount { get; set; } = 4;
        public int WinboxUpdateDelay { get; set; } = 1500;
        public int SuperFreeSpinsAnticipationLength { get; set; } = 1500;
    }
}
