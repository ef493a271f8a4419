/*
 * Carries a repeated prize value and a win amount, plus one shared Default instance that
 * Slot383BeginFreeSpinsWorker falls back to.
 */
namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383AfterBonusModel
    {
        public long RepeatedPrizeValue { get; set; }
        public long WinAmount { get; set; }
        public static Slot383AfterBonusModel Default = new Slot383AfterBonusModel();
    }
}
