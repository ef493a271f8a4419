using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.Popups.StartFreeSpins
{
    /// <summary>
    /// What the start free spins popups of slot 280 show: the free spins played before, the total, the free spins
    /// won now, the server free spins mode and the game mode they play in.
    /// </summary>
    public class Slot280StartFreeSpinDto
    {
        public Slot280StartFreeSpinDto(
            int previousFreeSpins,
            int totalFreeSpins,
            int freeSpinsQuantity,
            int freeSpinModeId,
            Slot280GameMode mode)
        {
            PreviousFreeSpins = previousFreeSpins;
            TotalFreeSpins = totalFreeSpins;
            FreeSpinsQuantity = freeSpinsQuantity;
            FreeSpinModeId = freeSpinModeId;
            Mode = mode;
        }

        public int PreviousFreeSpins { get; }

        public int TotalFreeSpins { get; }

        public int FreeSpinsQuantity { get; }

        public int FreeSpinModeId { get; }

        public Slot280GameMode Mode { get; }
    }
}
