using Slots.Common.FeatureChecker;
using Slots.Common.PaymentsV2;

namespace Slots.Common.RewardsCommon.SkuModel
{
    /// <summary>
    /// This is to support the migration from Common Payments to VCS for All platforms, since Palace Bundles
    /// supports moth reward types (double for old and reward result for VCS). It gets the "new" reward type 
    /// depending on the VCS feature flag.
    /// </summary>
    [System.Obsolete(
        "This will be deprecated when fully migated to VCS and we can settle to one RewardResult model for Palace Goldies. Use SkuTypeMap directly after VCS migration")]
    public class SkuRewardResultMapper
    {
        private readonly IFeaturesChecker _featuresChecker;

        public SkuRewardResultMapper(IFeaturesChecker featuresChecker)
        {
            _featuresChecker = featuresChecker;
        }

        public System.Type GetRewardResultType(SkuId skuId)
        {
            if (skuId == SkuId.PalaceGoldies)
            {
                return _featuresChecker.IsInitialized &&
                       _featuresChecker.IsEnabled(FeatureType.PalaceVirtualPaymentFlow)
                    ? SkuTypeMap.GetRewardResultType(skuId)
                    : typeof(double);
            }

            return SkuTypeMap.GetRewardResultType(skuId);
        }
    }
}
