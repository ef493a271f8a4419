/*
 * Bonus prize message that also carries a coin amount.
 */
using TelmeRia.Minigame.MiniGame185;

namespace TelmeRia.Slot.Slot.Slot221.Bonus
{
    public class Slot221BonusPrizeMessage : BonusPrizeMessage
    {
        public double CoinsPrize { get; set; }
    }
}
