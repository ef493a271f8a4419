/*
 * Immutable, get-only data the start or re-trigger popup reads, set once by
 * DefaultStartFreeSpinsPopupDataProvider.
 */
namespace TelmeRia.Shared.Popups.FreeSpins.Data.Start
{
    // What the free spins start (or re-trigger) popup shows.
    public class StartFreeSpinsPopupDto
    {
        /// <summary>
        /// This is 0 when there is no previous response.
        /// </summary>
        public int PreviousFreeSpinsCount { get; }
        public int TotalFreeSpinsCount { get; }
        /// <summary>
        /// Spins won on this spin: a re-trigger from a total of 10 to 15 gives 5.
        /// </summary>
        public int CurrentFreeSpinsCount { get; }
        public int FreeSpinModeId { get; }

        public StartFreeSpinsPopupDto(int previousFreeSpinsCount, int totalFreeSpinsCount, int currentFreeSpinsCount, int freeSpinMode)
        {
            PreviousFreeSpinsCount = previousFreeSpinsCount;
            TotalFreeSpinsCount = totalFreeSpinsCount;
            CurrentFreeSpinsCount = currentFreeSpinsCount;
            FreeSpinModeId = freeSpinMode;
        }
    }
}
