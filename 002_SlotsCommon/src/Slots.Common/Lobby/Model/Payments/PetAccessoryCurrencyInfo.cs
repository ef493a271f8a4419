/*
 * Coins payment option that also carries a background URL.
 */
namespace Slots.Common.Lobby.Model.Payments
{
    public class PetAccessoryCurrencyInfo : CoinsCurrencyInfo
    {
        public string BackgroundUrl { get; set; }
    }
}
