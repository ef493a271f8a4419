/*
 * Loads the list that assigns SKU ids to group ids from dynamic assets, by asking the dynamic
 * config provider for the Config_SkuGroupAssignments config inside the Rewards_GroupedSku
 * container.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Slots.Common.API.Model;
using Slots.Common.DynamicAssets.Provider;

namespace Slots.Common.Payments.Assets.GroupSkuConfig
{
    public class GroupedSkuIdConfigProvider : IGroupedSkuIdConfigProvider
    {
        private readonly IDynamicConfigProvider _dynamicConfigProvider;

        public GroupedSkuIdConfigProvider(IDynamicConfigProvider dynamicConfigProvider)
        {
            _dynamicConfigProvider = dynamicConfigProvider;
        }

        public Task<List<GroupedSkuIdModel>> GetGroupedSkuIdsConfigAsync(CancellationToken token)
        {
            string containerId = DynamicAssetKey.Rewards_GroupedSku.String();
            string configName = "Config_SkuGroupAssignments";
            // The provider's task is returned without being awaited, so errors and cancellation
            // reach the caller when it awaits the result.
            return _dynamicConfigProvider.GetDynamicAssetsConfigAsync<List<GroupedSkuIdModel>>(containerId, configName, token);
        }
    }

    /// <summary>
    /// One entry of the assignment list, which maps a SkuId to the GroupSkuId it belongs to.
    /// </summary>
    public class GroupedSkuIdModel
    {
        public int SkuId { get; set; }

        public int GroupSkuId { get; set; }
    }
}
