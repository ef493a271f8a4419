/*
 * Coins option adding a goldies amount and a background URL.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class PalaceGoldiesCurrencyInfo : CoinsCurrencyInfo
    {
        public double goldiesAmount { get; set; }
        public string backgroundUrl { get; set; }
    }
}
