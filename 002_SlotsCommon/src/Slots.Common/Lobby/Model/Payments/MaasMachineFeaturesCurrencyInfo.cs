/*
 * Coins option adding a list of IMaasMachineFeatureSkuData entries, collectibles SKU data and a
 * background URL.
 */
using System.Collections.Generic;
using Monosyne.Utils;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
    public class MaasMachineFeaturesCurrencyInfo : CoinsCurrencyInfo
    {
        public IList<IMaasMachineFeatureSkuData> MachineFeatures;
        public CollectiblesSkuData Collectibles { get; set; }
        public string BackgroundUrl { get; set; }
    }
}
