/*
 * Keeps a running sum of wins and sends the previous response's free-spins amount plus that sum to
 * the total-win animator. ResetCurrentWin clears the sum so the next round starts from zero.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Footer;

namespace TelmeRia.Slot.Slot.Slot286.Footer
{
    internal class Slot286FooterTotalWinCalculator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        private long _currentWin;

        public Slot286FooterTotalWinCalculator(
            ISlot280TotalWinAnimator totalWinAnimator,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _totalWinAnimator = totalWinAnimator;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Example: with a previous FreeSpinsAmount of 500, wins of 100 and then 50 show 600 and
        /// then 650.
        /// </summary>
        public void UpdateTotalWin(long win)
        {
            _currentWin += win;
            _totalWinAnimator.UpdateTotalWin(_responseProvider.Previous!.FreeSpinsAmount + _currentWin);
        }

        public void ResetCurrentWin()
        {
            _currentWin = 0;
        }
    }
}
