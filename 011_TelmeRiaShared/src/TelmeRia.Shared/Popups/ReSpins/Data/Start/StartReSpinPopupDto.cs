/*
 * Three values fixed at construction.
 */
namespace TelmeRia.Shared.Popups.ReSpins.Data.Start
{
    // What the re-spins start popup shows.
    public class StartReSpinPopupDto
    {
        /// <summary>
        /// From the spin response's ReSpinCount.
        /// </summary>
        public int CurrentReSpinsCount { get; }
        /// <summary>
        /// From the spin response's TotalReSpins.
        /// </summary>
        public int MaxReSpinsCount { get; }
        /// <summary>
        /// The response's ReSpinModeId, passed through unchanged.
        /// </summary>
        public int ReSpinsModeId { get; }

        public StartReSpinPopupDto(int currentReSpinsCount, int maxReSpinsCount, int reSpinsModeId)
        {
            CurrentReSpinsCount = currentReSpinsCount;
            MaxReSpinsCount = maxReSpinsCount;
            ReSpinsModeId = reSpinsModeId;
        }
    }
}
