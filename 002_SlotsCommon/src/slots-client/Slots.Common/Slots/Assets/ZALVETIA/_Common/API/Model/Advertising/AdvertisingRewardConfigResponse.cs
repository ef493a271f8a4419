/*
 * Reward configuration for an advertising transaction: a transaction state string, the rewarded
 * bundle id, and a list of per-bundle configs. Each config holds a reward type string and SKU
 * units.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.Advertising
{
    public class AdvertisingRewardConfigResponse
    {
        public string TransactionState { get; set; }
        public long RewardedBundleId { get; set; }
        public List<AdvertisingRewardConfigItem> RewardConfigs { get; set; }
    }

    public class AdvertisingRewardConfigItem
    {
        public long BundleId { get; set; }
        public string RewardType { get; set; }
        public List<SkuUnit> SkuUnits { get; set; }
    }
}
