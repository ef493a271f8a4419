/*
 * Takes a list of reward SkuIds and returns them as a sorted list.
 */
namespace Slots.Common.RewardsCommon.RewardSortingBehaviour
{
    using System.Collections.Generic;
    using Slots.Common.PaymentsV2;

    public interface IRewardSortingBehavior
    {
        List<SkuId> Sort(List<SkuId> rewards);
    }
}
