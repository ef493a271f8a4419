/*
 * Background-URL coins option adding collectibles SKU data and a map from primary product type to
 * an untyped value.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
    public class GenericPaymentPageCurrencyInfo : CoinsCurrencyInfoWithBg
    {
        public CollectiblesSkuData Collectibles { get; set; }
        public Dictionary<PrimaryProductType, object> PrimaryProducts { get; set; }
    }
}
