/*
 * Start-popup data for the super free spins popup: the base free-spin counts plus a coin count and
 * a rounds count.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins
{
    public class Slot379StartFreeSpinsPopupDto : StartFreeSpinsPopupDto
    {
        public Slot379StartFreeSpinsPopupDto(
            int coinsCount,
            int roundsCount,
            int previousFreeSpinsCount,
            int totalFreeSpinsCount,
            int currentFreeSpinsCount,
            int freeSpinModeId) : base(previousFreeSpinsCount, totalFreeSpinsCount, currentFreeSpinsCount, freeSpinModeId)
        {
            CoinsCount = coinsCount;
            RoundsCount = roundsCount;
        }

        public int CoinsCount { get; }
        public int RoundsCount { get; }
    }
}
