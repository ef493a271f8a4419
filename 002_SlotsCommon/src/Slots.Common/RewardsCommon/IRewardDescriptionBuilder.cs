/*
 * Builds reward text asynchronously from a SkuId and its SkuRewards, honoring a cancellation
 * token. The generic form exposes its ISkuDescriptionFactory builders and reports which SKUs it
 * handles. It also configures builders of a chosen type through a callback.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.RewardsCommon
{
    public interface IRewardDescriptionBuilder
    {
        Task<string> BuildDescriptionAsync(SkuId skuId, SkuRewards skuRewards, CancellationToken token);
    }

    public interface IRewardDescriptionBuilder<T>:IRewardDescriptionBuilder where T: ISkuDescriptionFactory
    {
        IEnumerable<T> DescriptionBuilders { get; }

        bool IsCompatible(SkuId skuId);
        void Configure<TBuilder>(System.Action<TBuilder> configAction);
    }
}
