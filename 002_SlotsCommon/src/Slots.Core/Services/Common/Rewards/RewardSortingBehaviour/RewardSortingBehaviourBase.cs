/*
 * Orders SKU lists by a subclass's priority list: TogaTokens sorts before any other SKU, listed
 * SKUs follow by list position, and SKUs absent from the list compare equal after them.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.PaymentsV2;

namespace Slots.Common.RewardsCommon.RewardSortingBehaviour
{
    public abstract class RewardSortingBehaviourBase : IComparer<SkuId>, IRewardSortingBehavior
    {
        protected abstract List<SkuId> PriorityList { get; }

        public int Compare(SkuId x, SkuId y)
        {
            var indexOfX = PriorityList.IndexOf(x);
            var indexOfY = PriorityList.IndexOf(y);

            if (x == y) return 0;
            if (x == SkuId.TogaTokens) return -1;
            if (y == SkuId.TogaTokens) return 1;

            var indexOfXPriority = indexOfX == -1 ? int.MaxValue : indexOfX;
            var indexOfYPriority = indexOfY == -1 ? int.MaxValue : indexOfY;

            return indexOfXPriority.CompareTo(indexOfYPriority);
        }

        public virtual List<SkuId> Sort(List<SkuId> rewards)
        {
            // Returns a new list and leaves the input untouched; the enum-value pre-order gives
            // the tied unlisted SKUs the same starting order however the input was arranged.
            var sorted = rewards.OrderBy(x => x).ToList();
            sorted.Sort(this);
            return sorted;
        }
    }
}
