/*
 * One cell of slot 278's re-spins prize grid: position, jackpot, value, gold flag.
 */
namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    public class PrizeGridItemData
    {
        public int Position { get; set; }
        public int Jackpot { get; set; }
        public long Value { get; set; }
        public bool Gold { get; set; }
    }
}
