/*
 * Reports whether an implementation handles a given SkuId; the icon and description factory
 * interfaces inherit it.
 */
namespace Slots.Common.RewardsCommon
{
    using Slots.Common.PaymentsV2;

    public interface ISkuCompatibleType
    {
        bool IsCompatible(SkuId skuId);
    }
}
