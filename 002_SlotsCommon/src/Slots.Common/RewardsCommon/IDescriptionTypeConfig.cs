/*
 * Lets a component receive the IDescribedTypeTemplateConfig that maps SKU ids to description
 * types.
 */
namespace Slots.Common.RewardsCommon
{
    public interface IDescriptionTypeConfig
    {
        void SetDescriptionTypeConfig(IDescribedTypeTemplateConfig descriptionTypeConfig);
    }
}
