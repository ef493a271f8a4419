/*
 * Contracts for turning SkuRewards into a RewardFormula: a builder that either returns the formula
 * or also takes a LinearLayoutGroupNode holder, an updater for controls already built and keyed by
 * SkuId, and a builder variant whose separator control type the caller chooses. The build calls
 * share defaults: black plus, content limit 3, standard icon size, RewardsCommon asset key and no
 * cancellation. Configure and WithSorter set state on the builder itself rather than on a single
 * call.
 */
namespace Slots.Common.RewardsCommon.FormulaBuilder
{
    using Slots.Common.API.Model;
    using Slots.Common.RewardsCommon.SkuModel;
    using Monosyne.Scene.V3.Layout;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.RewardsCommon.RewardSortingBehaviour;
    using Slots.Common.Screen;
    using System.Collections.Generic;
    using Slots.Common.PaymentsV2;

    public interface IRewardFormulaBuilder
    {
        Task<RewardFormula> GetFormulaAsync(
            SkuRewards rewards,
            FormulaPlusColor plusColor = FormulaPlusColor.Black,
            int contentLimit = 3,
            BenefitIconSize size = BenefitIconSize.Standard,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            CancellationToken token = default);

        Task<RewardFormula> BuildFormulaAsync(
            SkuRewards rewards,
            LinearLayoutGroupNode holder,
            FormulaPlusColor plusColor = FormulaPlusColor.Black,
            int contentLimit = 3,
            BenefitIconSize size = BenefitIconSize.Standard,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            CancellationToken token = default);

        /// <summary>
        /// TBuilder is unconstrained, so the caller chooses the type the action receives and can
        /// reach members of a concrete builder that this interface does not declare.
        /// </summary>
        void Configure<TBuilder>(Action<TBuilder> configAction);

        void WithSorter(RewardSortingBehaviourBase rewardSortingBehaviour);

        /// <summary>
        /// Uses the same contentLimit default of 3 as the build calls, so a caller relying on
        /// defaults asks about the same limit the build will use.
        /// </summary>
        bool ShouldUseShortText(SkuRewards rewards, int contentLimit = 3);
    }

    public interface IRewardFormulaUpdater
    {
        /// <summary>
        /// Update gets only the current rewards, while UpdateAsync also gets the previous rewards
        /// and an int valueTime; both receive the existing controls in a SkuId-keyed dictionary.
        /// </summary>
        void Update(Dictionary<SkuId, LayoutElementUiControlBase> dictionary, SkuRewards rewards, bool isShortText);

        Task UpdateAsync(Dictionary<SkuId, LayoutElementUiControlBase> dictionary, SkuRewards oldRewards, SkuRewards newRewards, bool isShortText, int valueTime);
    }

    public interface IRewardFormulaWithCustomSeparator
    {
        /// <summary>
        /// This variant has no plusColor parameter, and TSeparator must derive from
        /// LayoutElementUiControl. Because separatorUiParams is a params array after optional
        /// parameters, passing separator arguments positionally means supplying contentLimit, size,
        /// assetKey and token first, or naming them.
        /// </summary>
        Task<RewardFormula> BuildFormulaAsync<TSeparator>(
            SkuRewards rewards,
            LinearLayoutGroupNode holder,
            int contentLimit = 3,
            BenefitIconSize size = BenefitIconSize.Standard,
            DynamicAssetKey assetKey = DynamicAssetKey.RewardsCommon,
            CancellationToken token = default,
            params object[] separatorUiParams)
            where TSeparator : LayoutElementUiControl;
    }
}
