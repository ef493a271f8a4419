/*
 * Keeps a two-way index between SKUs and groups: a set of groups per SKU and a set of SKUs per
 * group. Both are filled from the same pairs, so the two directions match. Sets drop duplicate
 * pairs. Repeated InitializeGroupSkuId calls add to the existing entries rather than replacing
 * them.
 */
using System.Collections.Generic;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Register
{
    public class GroupSkuIdRegistrar : IGroupSkuIdProvider, IGroupSkuIdInitializer
    {
        private readonly IDictionary<SkuId, ISet<GroupedSkuId>> _skuGroups;
        private readonly IDictionary<GroupedSkuId, ISet<SkuId>> _groupedSkuIds;

        public GroupSkuIdRegistrar()
        {
            _skuGroups = new Dictionary<SkuId, ISet<GroupedSkuId>>();
            _groupedSkuIds = new Dictionary<GroupedSkuId, ISet<SkuId>>();
        }

        /// <summary>
        /// For example, the pairs (A,G1), (A,G2), (B,G1) give A→{G1,G2}, B→{G1}, G1→{A,B}, G2→{A}.
        /// </summary>
        public void InitializeGroupSkuId(IEnumerable<KeyValuePair<SkuId, GroupedSkuId>> groupedMapList)
        {
            foreach (var entry in groupedMapList)
            {
                var skuId = entry.Key;
                var groupedSkuId = entry.Value;

                if (!_skuGroups.ContainsKey(skuId))
                {
                    _skuGroups[skuId] = new HashSet<GroupedSkuId>();
                }
                _skuGroups[skuId].Add(groupedSkuId);

                if (!_groupedSkuIds.ContainsKey(groupedSkuId))
                {
                    _groupedSkuIds[groupedSkuId] = new HashSet<SkuId>();
                }
                _groupedSkuIds[groupedSkuId].Add(skuId);
            }
        }

        /// <summary>
        /// An unknown group gets an empty set that is stored and returned, so lookups never return
        /// null but do add entries. The returned set is the stored one, so changing it changes the
        /// index.
        /// </summary>
        public ISet<SkuId> GetSkuIdSetForGroup(GroupedSkuId groupedSkuId)
        {
            if (!_groupedSkuIds.ContainsKey(groupedSkuId))
            {
                _groupedSkuIds[groupedSkuId] = new HashSet<SkuId>();
            }
            return _groupedSkuIds[groupedSkuId];
        }

        /// <summary>
        /// Same pattern by SKU. The membership helpers rely on this to get an empty set instead of
        /// null.
        /// </summary>
        public ISet<GroupedSkuId> GetGroupsSetBySkuId(SkuId skuId)
        {
            if (!_skuGroups.ContainsKey(skuId))
            {
                _skuGroups[skuId] = new HashSet<GroupedSkuId>();
            }
            return _skuGroups[skuId];
        }
    }
}
