/*
 * Produces a SKU's description text asynchronously, and through its base interfaces adds SkuId
 * compatibility, short or long text notation and two further option interfaces.
 */
namespace Slots.Common.RewardsCommon
{
    using Slots.Common.PaymentsV2;
    using Slots.Common.RewardsCommon.SkuModel;
    using System.Threading;
    using System.Threading.Tasks;

    public interface ISkuDescriptionFactory : 
        ISkuCompatibleType,
        ITextNotation,
        INumberDisplayOption,
        IDescriptionTypeConfig
    {
        Task<string> GetDescriptionAsync(SkuId skuId, SkuRewards rewards, CancellationToken token);
    }
}
