/*
 * Carries the data of the base end-of-free-spins popup plus two extra values: the free spin mode,
 * which picks the popup's mode graphic, and whether the round was super free spins, which picks
 * the super-win page over the plain win page.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.Popups.EndFreeSpins
{
    internal class Slot280EndFreeSpinDto : EndFreeSpinsPopupDto
    {
        public Slot280GameMode Mode { get; }
        public bool IsSuperFreeSpins { get; }
        
        public Slot280EndFreeSpinDto(double freeSpinsWinAmount, int totalFreeSpinsCount, int freeSpinModeId, Slot280GameMode mode, bool isSuperFreeSpins)
            : base(freeSpinsWinAmount, totalFreeSpinsCount, freeSpinModeId)
        {
            Mode = mode;
            IsSuperFreeSpins = isSuperFreeSpins;
        }
    }
}
