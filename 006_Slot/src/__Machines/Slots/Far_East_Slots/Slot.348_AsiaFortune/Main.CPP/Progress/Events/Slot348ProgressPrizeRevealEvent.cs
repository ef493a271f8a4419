/*
 * Data carrier holding a win amount and a free-spins amount; both are set once by the constructor
 * and read-only from outside.
 */
namespace TelmeRia.Slot.Slot.Slot348.Progress.Events
{
    public class Slot348ProgressPrizeRevealEvent
    {
        public long WinAmount { get; private set; }
        public double FreeSpinsAmount { get; private set; }

        public Slot348ProgressPrizeRevealEvent(long winAmount, double freeSpinsAmount)
        {
            WinAmount = winAmount;
            FreeSpinsAmount = freeSpinsAmount;
        }
    }
}
