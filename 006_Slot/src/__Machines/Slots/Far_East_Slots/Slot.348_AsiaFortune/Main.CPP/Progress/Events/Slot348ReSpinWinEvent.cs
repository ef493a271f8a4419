/*
 * Carries one win amount as a double, set only by its constructor.
 */
namespace TelmeRia.Slot.Slot.Slot348.Progress.Events
{
    public class Slot348ReSpinWinEvent
    {
        public double WinAmount { get; private set; }

        public Slot348ReSpinWinEvent(double winAmount)
        {
            WinAmount = winAmount;
        }
    }
}
