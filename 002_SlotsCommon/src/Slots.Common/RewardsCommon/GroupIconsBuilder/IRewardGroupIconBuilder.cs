/*
 * Builds a group icon for SkuRewards into a ContainerNode, with the same size, asset-key and token
 * defaults as the other reward builders. Sorting comes either from a plain sorter attached
 * synchronously or from a dynamic-assets sorter that is attached and prepared asynchronously with
 * a required token, and Configure hands the caller's action a builder of the type it chooses.
 */
namespace Slots.Common.RewardsCommon.GroupIconsBuilder
{
    using Slots.Common.API.Model;
    using Slots.Common.RewardsCommon.RewardSortingBehaviour;
    using Slots.Common.RewardsCommon.RewardSortingBehaviour.DynamicAssetsBased;
    using Slots.Common.RewardsCommon.SkuModel;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;

    public interface IRewardGroupIconBuilder
    {
        void Configure<TBuilder>(Action<TBuilder> configAction);
        void AttachSorter(RewardSortingBehaviourBase rewardSortingBehaviour);
        Task AttachAndPrepareDynamicSorterAsync(IDynamicAssetsBasedSortingBehaviour rewardSortingBehaviour, CancellationToken token);

        Task BuildGroupIconAsync(
            SkuRewards rewards,
            ContainerNode holder,
            BenefitIconSize size = BenefitIconSize.Standard,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            CancellationToken token = default);
    }
}
