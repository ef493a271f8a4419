/*
 * Coins option that adds a list of base-game SKU data, collectibles SKU data and a background URL.
 */
using System.Collections.Generic;
using Monosyne.Utils;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
    public class BaseGameSkuCurrencyInfo : CoinsCurrencyInfo
    {
        public IList<IBaseGameSkuData> BaseGameSku;
        public CollectiblesSkuData Collectibles { get; set; }
        public string BackgroundUrl { get; set; }
    }
}
