/*
 * Reads the SKU-to-group pairs from the config provider and hands them to the initializer in one
 * call. The numeric ids in the config are cast straight to SkuId and GroupedSkuId. When
 * GroupSkuIdRegistrar is the initializer, both index directions are filled and duplicate pairs are
 * merged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Payments.Assets.GroupSkuConfig;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.GroupedSku.Initialization
{
    public class GroupSkuIdConfigInitializer
    {
        private readonly IGroupedSkuIdConfigProvider _configProvider;
        private readonly IGroupSkuIdInitializer _providerInitializer;

        public GroupSkuIdConfigInitializer(IGroupedSkuIdConfigProvider configProvider, IGroupSkuIdInitializer providerInitializer)
        {
            _configProvider = configProvider;
            _providerInitializer = providerInitializer;
        }

        public async Task InitializeGroupSkuIdProviderAsync(CancellationToken token)
        {
            // Casting numbers to enums does not check that the value is defined. The `Select` is
            // lazy, so the pairs are built only while InitializeGroupSkuId enumerates them.
            var skuIdGroups = (await _configProvider.GetGroupedSkuIdsConfigAsync(token))
                .Select(i => new KeyValuePair<SkuId, GroupedSkuId>((SkuId)i.SkuId, (GroupedSkuId)i.GroupSkuId));

            _providerInitializer.InitializeGroupSkuId(skuIdGroups);
        }
    }
}
