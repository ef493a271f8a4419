using Slots.Common.PaymentsV2;

namespace Slots.Common.API.Model.Reward
{
    /// <summary>
    /// A reward (SKU unit) as the server sends it: which SKU, its data, the multiplier applied
    /// and, once granted, the reward result. SkuTypeMap gives the types that SkuData and RewardResult read into.
    /// </summary>
    public class BenefitInfo
    {
        public SkuId SkuId { get; set; }

        public object SkuData { get; set; }

        public double Multiplier { get; set; } = 1;

        public object RewardResult { get; set; }
    }
}
