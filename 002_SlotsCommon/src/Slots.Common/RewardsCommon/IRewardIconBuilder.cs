/*
 * Contracts for building reward icons from SkuRewards: a single icon for one SkuId or icons for
 * all rewards, each either returned as layout controls or placed into a holder. The list builds
 * take an optional sorter and an icon-count cap, and a dynamic-assets sorter can also be attached
 * to the builder and prepared. The generic variant exposes its per-SKU icon factories and a typed
 * Configure hook.
 */
namespace Slots.Common.RewardsCommon
{
    using Autofac;
    using Slots.Common.API.Model;
    using Slots.Common.API.Model.Reward;
    using Slots.Common.PaymentsV2;
    using Slots.Common.RewardsCommon.RewardSortingBehaviour;
    using Slots.Common.RewardsCommon.RewardSortingBehaviour.DynamicAssetsBased;
    using Slots.Common.RewardsCommon.SkuModel;
    using Slots.Common.Screen;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3.Layout;
    using System;

    public interface IRewardIconBuilder
    {
        /// <summary>
        /// The last three parameters carry CallerFilePath, CallerLineNumber and CallerMemberName,
        /// so the compiler fills them from the call site when they are omitted; a call made inside
        /// a method named Refresh passes memberName "Refresh". Callers should leave them out.
        /// </summary>
        Task<LayoutElementUiControlBase> BuildIconAsync(
            SkuId skuId,
            SkuRewards skuRewards,
            BenefitIconSize size = BenefitIconSize.Standard,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            CancellationToken token = default,
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string memberName = "");

        /// <summary>
        /// This holder overload takes a LinearLayoutGroupNode after skuRewards and returns a plain
        /// Task instead of the control.
        /// </summary>
        Task BuildIconAsync(
            SkuId skuId,
            SkuRewards skuRewards,
            LinearLayoutGroupNode holder,
            BenefitIconSize size = BenefitIconSize.Standard,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            CancellationToken token = default,
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string memberName = "");

        /// <summary>
        /// iconsCountLimit defaults to int.MaxValue, which no list can exceed, so by default no cap
        /// applies; customSorter defaults to null.
        /// </summary>
        Task<List<LayoutElementUiControlBase>> BuildIconsAsync(
            SkuRewards rewards,
            BenefitIconSize size = BenefitIconSize.Standard,
            IRewardSortingBehavior customSorter = null,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            int iconsCountLimit = int.MaxValue,
            CancellationToken token = default,
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string memberName = "");

        /// <summary>
        /// Unlike the single-icon holder overload, the holder comes first here and is typed as
        /// AbstractLayoutGroupNode rather than LinearLayoutGroupNode.
        /// </summary>
        Task BuildIconsAsync(
            AbstractLayoutGroupNode holder,
            SkuRewards rewards,
            BenefitIconSize size = BenefitIconSize.Standard,
            IRewardSortingBehavior customSorter = null,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            int iconsCountLimit = int.MaxValue,
            CancellationToken token = default,
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string memberName = "");

        Task AttachAndPrepareDynamicSorterAsync(IDynamicAssetsBasedSortingBehaviour rewardSortingBehaviour, CancellationToken token);
    }

    /// <summary>
    /// T is limited to ISkuIconsFactory, whose GetIconAsync supplies one SkuId's icon and whose
    /// IsCompatible reports whether that factory handles a SkuId.
    /// </summary>
    public interface IRewardIconBuilder<T> : IRewardIconBuilder
        where T : ISkuIconsFactory
    {
        IEnumerable<T> IconBuilders { get; }

        void Configure<TBuilder>(Action<TBuilder> configAction);
    }
}
