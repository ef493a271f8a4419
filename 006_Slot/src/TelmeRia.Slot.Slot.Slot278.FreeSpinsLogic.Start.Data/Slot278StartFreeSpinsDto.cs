/*
 * Start popup data with a super free-spins flag added to the base counts and mode.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.Start.Data
{
    public class Slot278StartFreeSpinsDto : StartFreeSpinsPopupDto
    {
        public bool IsSuperFreeSpins { get; }

        public Slot278StartFreeSpinsDto(int previousFreeSpinsCount,
            int totalFreeSpinsCount,
            int currentFreeSpinsCount,
            int freeSpinModeId,
            bool isSuperFreeSpins) : base(previousFreeSpinsCount, totalFreeSpinsCount, currentFreeSpinsCount,
            freeSpinModeId)
        {
            IsSuperFreeSpins = isSuperFreeSpins;
        }
    }
}
