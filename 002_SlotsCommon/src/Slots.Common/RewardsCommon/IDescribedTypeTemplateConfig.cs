/*
 * Looks up the DescriptionType for a SkuId, with a separate check for whether that SkuId is
 * supported.
 */
using Slots.Common.PaymentsV2;

namespace Slots.Common.RewardsCommon
{
    public interface IDescribedTypeTemplateConfig
    {
        DescriptionType GetDescriptionTypeBySkuId(SkuId skuId);
        bool IsSkuIdSupported(SkuId skuId);
    }
}
