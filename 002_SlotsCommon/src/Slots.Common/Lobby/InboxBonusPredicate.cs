/*
 * Wraps a caller-supplied bonus filter so that it also rejects bonuses whose type id is in a fixed
 * exclusion list.
 */
using Slots.Common.API.Model.NewBonus;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Lobby
{
    public static class InboxBonusPredicate
    {
        private static readonly IReadOnlyList<int> IgnoredBonusTypeIds = new List<int> { 352, 354, 379 };

        public static Func<BonusWithSkuDataResponse, bool> ExclusiveBonusTypePredicate(Func<BonusWithSkuDataResponse, bool> predicate)
        {
            // The caller's predicate runs first, and the exclusion check runs only when that
            // predicate returns true.
            bool localPredicate(BonusWithSkuDataResponse x) => predicate.Invoke(x) && !IgnoredBonusTypeIds.Contains(x.BonusTypeId);

            return localPredicate;
        }
    }
}
