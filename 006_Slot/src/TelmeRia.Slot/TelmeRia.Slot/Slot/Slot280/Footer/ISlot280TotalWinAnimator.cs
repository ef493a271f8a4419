/*
 * Receives the total win amount, as a double, to show.
 */
namespace TelmeRia.Slot.Slot.Slot280.Footer
{
    public interface ISlot280TotalWinAnimator
    {
        void UpdateTotalWin(double win);
    }
}
