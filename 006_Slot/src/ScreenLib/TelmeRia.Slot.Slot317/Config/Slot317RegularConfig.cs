/*
 * Regular-game timing values; Slot317FreeSpinsController passes WinboxUpdateDelay and
 * FsCounterUpdateDelay to GameTimer.Wait.
 */
namespace TelmeRia.Slot.Slot.Slot317.Config
{
    internal class Slot317RegularConfig
    {
        public int ReelStopDelay {get; set;}  = 70;

        public int WinboxUpdateDelay {get; set;} = 1500;

        public int FsCounterUpdateDelay {get; set;} = 500;
    }
}
