/*
 * Holds two values set once by the constructor.
 */
namespace TelmeRia.Shared.Popups.ReSpins.Data.End
{
    // What the re-spins end popup shows.
    public class EndReSpinPopupDto
    {
        public double WinAmount { get; }
        /// <summary>
        /// Filled by the providers from the response's TotalReSpins.
        /// </summary>
        public int ReSpinCount { get; }

        public EndReSpinPopupDto(double winAmount, int reSpinCount)
        {
            WinAmount = winAmount;
            ReSpinCount = reSpinCount;
        }
    }
}
