/*
 * Coins payment option that also carries a background URL.
 */
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
public class GamePassCurrencyInfo : CoinsCurrencyInfo
{
    public string backgroundUrl { get; set; }
}
}
