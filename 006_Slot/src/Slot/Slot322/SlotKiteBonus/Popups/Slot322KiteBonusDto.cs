/*
 * Immutable data for the bonus final popup and the jackpot popup: win amount, golden flag and
 * jackpot index.
 */
namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups
{
    public class Slot322KiteBonusDto
    {
        public double WinAmount { get; }
        public bool IsGoldenDragon { get; }
        public int JackpotIndex { get; }

        /// <summary>
        /// Without explicit arguments, the dto describes a non-golden win at jackpot index 0. The
        /// jackpot component sets only the index, by name.
        /// </summary>
        public Slot322KiteBonusDto(double winAmount, bool isGoldenDragon = false, int jackpotIndex = 0)
        {
            WinAmount = winAmount;
            IsGoldenDragon = isGoldenDragon;
            JackpotIndex = jackpotIndex;
        }
    }
}
