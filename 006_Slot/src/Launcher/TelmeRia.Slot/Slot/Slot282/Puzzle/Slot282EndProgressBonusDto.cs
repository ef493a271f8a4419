/*
 * Carries the prize amount shown by the end-of-progress bonus popup.
 */
namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    public class Slot282EndProgressBonusDto
    {
        public double WinAmount { get; set; }

        public Slot282EndProgressBonusDto(double winAmount)
        {
            WinAmount = winAmount;
        }
    }
}
