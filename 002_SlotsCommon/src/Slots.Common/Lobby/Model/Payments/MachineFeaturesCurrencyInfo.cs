/*
 * Coins option adding a list of IMachineFeatureSkuData entries, collectibles SKU data and a
 * background URL.
 */
using System.Collections.Generic;
using Monosyne.Utils;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.Lobby.Model.Payments
{
    public class MachineFeaturesCurrencyInfo : CoinsCurrencyInfo
    {
        public IList<IMachineFeatureSkuData> MachineFeatures;
        public CollectiblesSkuData Collectibles { get; set; }
        public string BackgroundUrl { get; set; }
    }
}
