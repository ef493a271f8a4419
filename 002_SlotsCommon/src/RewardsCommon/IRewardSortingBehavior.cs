/*
 * Concrete reward orderings, each supplying a fixed priority list to RewardSortingBehaviourBase,
 * whose comparer puts TogaTokens first, listed SKUs next in list order and unlisted SKUs last. The
 * formula and payment-page orderings also override Sort to push certain SKUs to the end after the
 * base sort has run.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.PaymentsV2;
using Slots.Common.Utils;

namespace Slots.Common.RewardsCommon.RewardSortingBehaviour
{
    public class CustomSortingBehaviour : RewardSortingBehaviourBase
    {
        protected override List<SkuId> PriorityList { get; }

        public CustomSortingBehaviour(List<SkuId> sortedList)
        {
            // The caller's list is kept by reference, not copied, so later edits to that list
            // change the ordering this behaviour produces.
            PriorityList = sortedList;
        }
    }

    public class FormulaRewardSortingBehaviour : RewardSortingBehaviourBase
    {
        /// <summary>
        /// A fresh list is built on every access, and the base Compare reads it twice per
        /// comparison.
        /// </summary>
        protected override List<SkuId> PriorityList => new List<SkuId>
        {
            SkuId.TogaTokens,
            SkuId.JokerChest,
            SkuId.Collectibles,
            SkuId.CollectiblesPackageAsync,
            SkuId.CraftingPackage,
        };

        /// <summary>
        /// Example: [Coins, TreatPoints, JokerChest, TogaTokens] base-sorts to TogaTokens,
        /// JokerChest, then the two unlisted SKUs; moving TreatPoints and then the coin SKU to the
        /// end gives TogaTokens, JokerChest, TreatPoints, Coins, so a coin SKU ends last.
        /// </summary>
        public override List<SkuId> Sort(List<SkuId> rewards)
        {
            var coinsSkus = new[] { SkuId.Coins, SkuId.BlastRewardCoinsWithOneOffMultiplier };
            var sortedRewards = base.Sort(rewards);
            if (sortedRewards.Contains(SkuId.TreatPoints))
            {
                sortedRewards.Remove(SkuId.TreatPoints);
                sortedRewards.Add(SkuId.TreatPoints);
            }
            if (sortedRewards.HasIntersection(coinsSkus))
            {
                // Only the first coin SKU found is moved, and Remove drops only its first
                // occurrence.
                var coins = sortedRewards.First(x => coinsSkus.Contains(x));
                sortedRewards.Remove(coins);
                sortedRewards.Add(coins);
            }
            return sortedRewards;
        }
    }

    public class OverlapRewardSortingBehaviour : RewardSortingBehaviourBase
    {
        protected override List<SkuId> PriorityList => new List<SkuId>
        {
            SkuId.TreatPoints,
            SkuId.CraftingPackage,
            SkuId.Collectibles,
        };
    }

    public class PaymentPageSortingBehaviour : RewardSortingBehaviourBase
    {
        protected override List<SkuId> PriorityList => new List<SkuId>
        {
            SkuId.JokerChest,
            SkuId.Collectibles,
            SkuId.CollectiblesPackageAsync,
            SkuId.CraftingPackage,
            SkuId.TreatPoints
        };

        public override List<SkuId> Sort(List<SkuId> rewards)
        {
            var sortedRewards = base.Sort(rewards);

            // SrPoints gets the same end placement, after all other rewards.
            if (sortedRewards.Contains(SkuId.SrPoints))
            {
                sortedRewards.Remove(SkuId.SrPoints);
                sortedRewards.Add(SkuId.SrPoints);
            }

            return sortedRewards;
        }
    }

    public class PurchasePopupSortingBehaviour : RewardSortingBehaviourBase
    {
        protected override List<SkuId> PriorityList => new List<SkuId>
        {
            SkuId.Coins,
            SkuId.BlastRewardCoinsWithOneOffMultiplier,
            SkuId.TreatPoints,
            SkuId.CraftingJokerBox,
            SkuId.ExtraPicks,
            SkuId.NewExtraPicks
        };
    }
}
