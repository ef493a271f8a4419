/*
 * Immutable start-popup data that adds super and retrigger flags and watermark and wild-symbol
 * counts to the shared start DTO. Values are set only through the constructor.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    public class Slot292StartFreeSpinsDto : StartFreeSpinsPopupDto
    {
        public bool IsSuperFreeSpins { get; }
        public bool IsFreeSpinsRetrigger { get; }
        public int WatermarkWinCount { get; }
        public int WildSymbolsCount { get; }

        /// <summary>
        /// Arguments are positional, and the adjacent int pairs and bool pairs have matching types,
        /// so swapping either pair still compiles.
        /// </summary>
        public Slot292StartFreeSpinsDto(
            int previousFreeSpinsCount, 
            int totalFreeSpinsCount, 
            int currentFreeSpinsCount, 
            int freeSpinModeId, 
            int watermarkWinCount, 
            int wildSymbolsCount,
            bool isSuperFreeSpins,
            bool isFreeSpinsRetrigger) : base(previousFreeSpinsCount, totalFreeSpinsCount, currentFreeSpinsCount, freeSpinModeId)
        {
            WatermarkWinCount = watermarkWinCount;
            IsSuperFreeSpins = isSuperFreeSpins;
            IsFreeSpinsRetrigger = isFreeSpinsRetrigger;
            WildSymbolsCount = wildSymbolsCount;
        }
    }
}
