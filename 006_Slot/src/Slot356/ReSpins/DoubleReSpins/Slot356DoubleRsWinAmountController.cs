/*
 * Holds the running double re-spins win total and pushes it to the total win animator. Update adds
 * a delta and Set replaces the value. Assigning TotalAmount directly changes the value without
 * refreshing the animator.
 */
using TelmeRia.Slot.Slot.Slot280.Footer;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins
{
    public class Slot356DoubleRsWinAmountController
    {
        public double TotalAmount { get; set; }

        private readonly ISlot280TotalWinAnimator _winAnimator;

        public Slot356DoubleRsWinAmountController(ISlot280TotalWinAnimator winAnimator)
        {
            _winAnimator = winAnimator;
        }

        public void Update(double winAmount)
        {
            TotalAmount += winAmount;
            _winAnimator.UpdateTotalWin(TotalAmount);
        }
        
        public void Set(double winAmount)
        {
            TotalAmount = winAmount;
            _winAnimator.UpdateTotalWin(TotalAmount);
        }
    }
}
