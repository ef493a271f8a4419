/*
 * Describes a JSON reply with a transaction state string, a rewarded bundle id and a list of
 * config items, each pairing a BundleId with a reward type string and a SkuUnit list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.Advertising.Wheel
{
    public class AdvertisingWheelRewardConfigResponse
    {
        [JsonProperty("TransactionState")]
        public string TransactionState { get; set; }

        /// <summary>
        /// A long, the same type as the BundleId of each config item.
        /// </summary>
        [JsonProperty("RewardedBundleId")]
        public long RewardedBundleId { get; set; }

        [JsonProperty("RewardConfigs")]
        public List<AdvertisingWheelRewardConfigItem> RewardConfigs { get; set; }
    }

    public class AdvertisingWheelRewardConfigItem
    {
        [JsonProperty("BundleId")]
        public long BundleId { get; set; }

        [JsonProperty("RewardType")]
        public string RewardType { get; set; }

        [JsonProperty("SkuUnits")]
        public List<SkuUnit> SkuUnits { get; set; }
    }
}
