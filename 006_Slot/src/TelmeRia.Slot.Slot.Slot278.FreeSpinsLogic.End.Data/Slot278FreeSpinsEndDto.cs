/*
 * Popup data for the end of free spins. On top of the base win, count and mode, it adds a super
 * free-spins flag, a denomination flag and the remaining progress.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.End;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.End.Data
{
    public class Slot278FreeSpinsEndDto : EndFreeSpinsPopupDto
    {
        public bool IsSuperFreeSpins { get; }
        public bool IsDenominationEnabled { get; }
        public int ProgressRemaining { get; }

        /// <summary>
        /// progressRemaining defaults to 0 when the caller leaves it out.
        /// </summary>
        public Slot278FreeSpinsEndDto(double freeSpinsWinAmount,
            int totalFreeSpinsCount,
            int freeSpinModeId,
            bool isSuperFreeSpins,
            bool isDenominationEnabled,
            int progressRemaining = 0) : base(freeSpinsWinAmount, totalFreeSpinsCount, freeSpinModeId)
        {
            IsSuperFreeSpins = isSuperFreeSpins;
            IsDenominationEnabled = isDenominationEnabled;
            ProgressRemaining = progressRemaining;
        }
    }
}
