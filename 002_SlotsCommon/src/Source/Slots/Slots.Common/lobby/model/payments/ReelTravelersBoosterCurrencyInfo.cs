/*
 * Coin currency info for a booster, adding a background image URL.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class ReelTravelersBoosterCurrencyInfo : CoinsCurrencyInfo
    {
        public string BackgroundUrl { get; set; }
    }
}
