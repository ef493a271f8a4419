/*
 * Holds immutable end-of-free-spins popup data: the base win amount, total spin count and mode id,
 * plus a watermark win count that Slot292FreeSpinsEndPopupController writes onto the popup.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.End;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    public class Slot292EndFreeSpinDto : EndFreeSpinsPopupDto
    {
        public Slot292EndFreeSpinDto(
            double freeSpinsWinAmount,
            int totalFreeSpinsCount,
            int freeSpinModeId,
            int watermarkWinCount) : base(freeSpinsWinAmount, totalFreeSpinsCount, freeSpinModeId)
        {
            WatermarkWinCount = watermarkWinCount;
        }

        public int WatermarkWinCount { get; }
    }
}
