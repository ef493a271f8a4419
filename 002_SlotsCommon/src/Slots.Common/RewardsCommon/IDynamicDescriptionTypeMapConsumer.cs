/*
 * Receives an IDescribedTypeTemplateConfig that maps SKU ids to description types.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IDynamicDescriptionTypeMapConsumer
    {
        void AttachDescriptionTypeMap(IDescribedTypeTemplateConfig templateConfig);
    }
}
