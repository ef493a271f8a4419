/*
 * Carries the data for the end-of-free-spins popup, adding a flag that tells whether the finished
 * round was a super free spins round; the other three values go straight to the base constructor.
 */
namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    using TelmeRia.Shared.Popups.FreeSpins.Data.End;

    public class Slot307EndFreeSpinDto : EndFreeSpinsPopupDto
    {
        public bool IsSuperFreeSpins { get; }

        public Slot307EndFreeSpinDto(bool isSuperFreeSpins, double freeSpinsWinAmount, int totalFreeSpinsCount, int freeSpinModeId) : base(freeSpinsWinAmount,
                                                                                                                                          totalFreeSpinsCount,
                                                                                                                                          freeSpinModeId)
        {
            IsSuperFreeSpins = isSuperFreeSpins;
        }
    }
}
