/*
 * Maps SKU groups to three runtime types: the SKU data type, the reward type and the reward result
 * type. The map is a fixed table covering MassFreeSpins and PowerPlaySpins. Each per-SKU method
 * first asks the group provider whether the SKU belongs to any group, then takes its first group
 * and defers to the matching per-group method. Every method returns null when the SKU has no group
 * or the group is not in the table, so callers must handle null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Slots.Common.API.Model.MachineFeatures;
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.SkuData;
using Slots.Common.MachinePurchase;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Parsing
{
    public class GroupSkuTypeMapping : IGroupSkuTypeProvider, IGroupedSkuTypeProvider
    {
        private readonly IGroupSkuIdProvider _groupSkuIdProvider;

        /// <summary>
        /// Each value is a tuple of (SKU data type, reward type, reward result type), read by field
        /// name in the lookup methods.
        /// </summary>
        private readonly IReadOnlyDictionary<GroupedSkuId, (Type skuType, Type rewardType, Type rewardResultType)> _rewardsBindingMap;

        public GroupSkuTypeMapping(IGroupSkuIdProvider groupSkuIdProvider)
        {
            var rewardsBindingMap =
                new Dictionary<GroupedSkuId, (Type skuType, Type rewardType, Type rewardResultType)>
                {
                    {
                        GroupedSkuId.MassFreeSpins,
                        (typeof(MaasMachineFeatureSkuData), typeof(MachineFreeSpinsBenefitInfo), typeof(FeaturesConfigurationResponse))
                    },
                    {
                        // For PowerPlaySpins, the SKU data type and the reward type are the same
                        // type.
                        GroupedSkuId.PowerPlaySpins,
                        (typeof(PowerPlaySkuData), typeof(PowerPlaySkuData), typeof(PowerPlaySkuRewardResult))
                    },
                };

            // Only the read-only wrapper is kept, so the table cannot change after construction.
            _rewardsBindingMap = new ReadOnlyDictionary<GroupedSkuId, (Type skuType, Type rewardType,Type rewardResultType)>(rewardsBindingMap);
            _groupSkuIdProvider = groupSkuIdProvider;
        }

        public Type GetSkuDataTypeForSkuIfGrouped(SkuId skuId)
        {
            if (!_groupSkuIdProvider.IsSkuIdIsUnderAnyGroup(skuId))
            {
                return null;
            }

            // For an SKU in several groups, the group used depends on the enumeration order of the
            // provider's set.
            var groupedSkuId = _groupSkuIdProvider.GetFirstGroupedSkuId(skuId);
            return GetSkuDataTypeForSkuGroup(groupedSkuId);
        }

        /// <summary>
        /// GroupedSkuId.None and any group not in the table both give null.
        /// </summary>
        public Type GetSkuDataTypeForSkuGroup(GroupedSkuId groupedSkuId)
        {
            if (!_rewardsBindingMap.ContainsKey(groupedSkuId))
            {
                return null;
            }

            return _rewardsBindingMap[groupedSkuId].skuType;
        }

        public Type GetRewardTypeForSkuIfGrouped(SkuId skuId)
        {
            if (!_groupSkuIdProvider.IsSkuIdIsUnderAnyGroup(skuId))
            {
                return null;
            }

            var groupedSkuId = _groupSkuIdProvider.GetFirstGroupedSkuId(skuId);
            return GetRewardTypeForSkuGroup(groupedSkuId);
        }

        /// <summary>
        /// Same lookup as GetSkuDataTypeForSkuGroup, but it returns the reward type.
        /// </summary>
        public Type GetRewardTypeForSkuGroup(GroupedSkuId groupedSkuId)
        {
            if (!_rewardsBindingMap.ContainsKey(groupedSkuId))
            {
                return null;
            }

            return _rewardsBindingMap[groupedSkuId].rewardType;
        }

        public Type GetRewardResultTypeForSkuIfGrouped(SkuId skuId)
        {
            if (!_groupSkuIdProvider.IsSkuIdIsUnderAnyGroup(skuId))
            {
                return null;
            }

            var groupedSkuId = _groupSkuIdProvider.GetFirstGroupedSkuId(skuId);
            return GetRewardResultTypeForSkuGroup(groupedSkuId);
        }

        /// <summary>
        /// Same lookup again, returning the reward result type.
        /// </summary>
        public Type GetRewardResultTypeForSkuGroup(GroupedSkuId groupedSkuId)
        {
            if (!_rewardsBindingMap.ContainsKey(groupedSkuId))
            {
                return null;
            }

            return _rewardsBindingMap[groupedSkuId].rewardResultType;
        }
    }
}
