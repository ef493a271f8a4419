/*
 * A segmentation controller that can also register a feature type as disabled under a key.
 */
using Slots.Common.FeatureChecker;

namespace Slots.Common.Config
{
    public interface IFeatureSegmentationClientController : ISegmentationClientController
    {
        void AddDisableFeature(string key, FeatureType feature);
    }
}
