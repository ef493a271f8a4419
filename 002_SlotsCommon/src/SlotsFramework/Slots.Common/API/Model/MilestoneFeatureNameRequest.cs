/*
 * Request body that names a milestone feature in its featureName field.
 */
namespace Slots.Common.API.Model
{
    public class MilestoneFeatureNameRequest
    {
        public string featureName;
    }
}
