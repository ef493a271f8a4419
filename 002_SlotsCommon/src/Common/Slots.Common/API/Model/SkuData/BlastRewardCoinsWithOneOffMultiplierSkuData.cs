/*
 * Carries a coin amount, stored as a double, for this blast reward.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class BlastRewardCoinsWithOneOffMultiplierSkuData
    {
        public double CoinsAmount { get; set; }
    }
}
