/*
 * Immutable reward entry for one SKU: its data, an optional result object and a multiplier that
 * defaults to 1. In the constructor, multiplier comes before rewardResultData.
 */
using Slots.Common.PaymentsV2;

namespace Slots.Common.RewardsCommon.SkuModel
{
    public class FilledSkuModel
    {
        public SkuId SkuId { get; }
        public object Data { get; }
        public object RewardResultData { get; }
        public double Multiplier { get; }

        public FilledSkuModel(SkuId skuId, object data, double multiplier = 1, object rewardResultData = null)
        {
            SkuId = skuId;
            Data = data;
            RewardResultData = rewardResultData;
            Multiplier = multiplier;
        }
    }
}
