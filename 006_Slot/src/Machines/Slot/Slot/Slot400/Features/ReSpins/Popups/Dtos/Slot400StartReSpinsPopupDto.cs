/*
 * Start-re-spins popup data that passes the current re-spin count to the base for both of its
 * first two arguments and adds a flag marking re-spins entered from free spins.
 */
using TelmeRia.Shared.Popups.ReSpins.Data.Start;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Popups.Dtos
{
    public class Slot400StartReSpinsPopupDto : StartReSpinPopupDto
    {
        public bool IsFreeSpins { get; set; }

        public Slot400StartReSpinsPopupDto(int currentReSpinsCount, int reSpinModeId, bool isFreeSpins = false)
            : base(currentReSpinsCount, currentReSpinsCount, reSpinModeId)
        {
            IsFreeSpins = isFreeSpins;
        }
    }
}
