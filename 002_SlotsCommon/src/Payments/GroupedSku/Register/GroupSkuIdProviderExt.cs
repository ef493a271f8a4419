/*
 * Adds membership queries on top of the provider's two lookups: groups by SKU and SKUs by group.
 * Every helper treats a null set the same as an empty one, so callers never need a null check.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Register
{
    public static class GroupSkuIdProviderExt
    {
        public static bool IsSkuIdIsUnderTheGroup(this IGroupSkuIdProvider skuIdProvider, SkuId skuId, GroupedSkuId groupedSkuId)
        {
            var groups = skuIdProvider.GetGroupsSetBySkuId(skuId);
            return groups != null && groups.Contains(groupedSkuId);
        }

        /// <summary>
        /// An empty set counts as no group. With GroupSkuIdRegistrar, an unknown SKU produces an
        /// empty set, so this returns false.
        /// </summary>
        public static bool IsSkuIdIsUnderAnyGroup(this IGroupSkuIdProvider skuIdProvider, SkuId skuId)
        {
            var groups = skuIdProvider.GetGroupsSetBySkuId(skuId);
            return groups != null && groups.Any();
        }

        /// <summary>
        /// Returns GroupedSkuId.None when IsNullOrEmpty reports no groups. Otherwise it returns
        /// whichever group the set enumerates first.
        /// </summary>
        public static GroupedSkuId GetFirstGroupedSkuId(this IGroupSkuIdProvider skuIdProvider, SkuId skuId)
        {
            var groups = skuIdProvider.GetGroupsSetBySkuId(skuId);    
            return groups.IsNullOrEmpty() ? GroupedSkuId.None : groups.First();
        }

        public static bool IsGroupContainsSkuId(this IGroupSkuIdProvider skuIdProvider, GroupedSkuId groupedSkuId, SkuId skuId)
        {
            var groups = skuIdProvider.GetSkuIdSetForGroup(groupedSkuId);
            return groups != null && groups.Contains(skuId);
        }

        /// <summary>
        /// True only when the group's set holds at least one SKU.
        /// </summary>
        public static bool IsGroupContainsAnySkuId(this IGroupSkuIdProvider skuIdProvider, GroupedSkuId groupedSkuId)
        {
            var groups = skuIdProvider.GetSkuIdSetForGroup(groupedSkuId);
            return groups != null && groups.Any();
        }
    }
}
