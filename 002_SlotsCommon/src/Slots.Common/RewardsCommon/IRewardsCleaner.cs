/*
 * Returns a SkuRewards value with the rewards disabled by segmentation removed.
 */
namespace Slots.Common.RewardsCommon
{
    using Slots.Common.RewardsCommon.SkuModel;

    public interface IRewardsCleaner
    {
        SkuRewards RemoveDisabledBySegmentationRewards(SkuRewards rewards);
    }
}
