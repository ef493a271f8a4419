/*
 * Free spins won through a mode selection, and the id of the selected mode.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins
{
    public class Slot384FreeSpinSelectionRewardDto
    {
        public int FreeSpinsWon { get; set; }

        public int FreeSpinsModeId { get; set; }
    }
}
