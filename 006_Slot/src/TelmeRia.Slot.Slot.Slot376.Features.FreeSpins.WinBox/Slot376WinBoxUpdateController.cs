/*
 * Keeps a running win-box total: SetCurrentAmount sets the base, and GetCurrentAmount adds the
 * given amount and returns the new total.
 */
namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.WinBox
{
    public class Slot376WinBoxUpdateController
    {
        private long _currentAmount;

        public void SetCurrentAmount(long amount)=> _currentAmount = amount;
        public long GetCurrentAmount(long amount)
        {
            _currentAmount += amount;

            return _currentAmount;
        }
    }
}
