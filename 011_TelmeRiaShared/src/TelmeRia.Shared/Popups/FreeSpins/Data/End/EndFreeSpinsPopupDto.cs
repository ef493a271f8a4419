/*
 * Immutable, get-only data the end popup reads, set once in the constructor;
 * DefaultEndFreeSpinsPopupDataProvider fills it from the current response's free spins amount,
 * total and mode id.
 */
namespace TelmeRia.Shared.Popups.FreeSpins.Data.End
{
    // What the free spins end popup shows.
    public class EndFreeSpinsPopupDto
    {
        public double FreeSpinsWinAmount { get; }
        public int TotalFreeSpinsCount { get; }
        public int FreeSpinModeId { get; }

        public EndFreeSpinsPopupDto(double freeSpinsWinAmount, int totalFreeSpinsCount, int freeSpinModeId)
        {
            FreeSpinsWinAmount = freeSpinsWinAmount;
            TotalFreeSpinsCount = totalFreeSpinsCount;
            FreeSpinModeId = freeSpinModeId;
        }
    }
}
