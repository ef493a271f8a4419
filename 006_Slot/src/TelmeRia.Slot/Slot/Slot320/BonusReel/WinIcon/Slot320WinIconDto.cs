/*
 * Win icon settings: resource size, prize state event name, free spins count and coin amount.
 */
namespace TelmeRia.Slot.Slot.Slot320.BonusReel.WinIcon
{
    public class Slot320WinIconDto
    {
        public string Size { get; set; }
        public string State { get; set; }
        public int FreeSpinsCount { get; set; }
        public long Amount { get; set; }
    }
}
