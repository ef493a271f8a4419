/*
 * Immutable data for the final kite bonus popup: the win amount, the golden dragon flag and the
 * level, all set once in the constructor.
 */
using TelmeRia.Slot.Slot.Slot322.Config;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups
{
    public class Slot322KiteBonusDto
    {
        public Slot322KiteBonusDto(double winAmount, bool isGoldenDragon, int level)
        {
            WinAmount = winAmount;
            IsGoldenDragon = isGoldenDragon;
            Level = level;
        }

        public double WinAmount { get; }
        public bool IsGoldenDragon { get; }
        
        public int Level { get; }
    }
}
