/*
 * Decorates an ISegmentationClientController so a percent-rollout key can also be switched off
 * through the features checker. Keys registered with AddDisableFeature map to a FeatureType; while
 * that feature reports enabled, the rollout for the key reads as disabled. The int overload and
 * GetClientPercent pass straight through to the inner controller.
 */
using System.Collections.Generic;
using Slots.Common.FeatureChecker;

namespace Slots.Common.Config
{
    public class FeatureSegmentationClientController : IFeatureSegmentationClientController, ISegmentationClientController
    {
        private readonly ISegmentationClientController _segmentationClientController;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly Dictionary<string, FeatureType> _segmentDisableFeature = new Dictionary<string, FeatureType>();
        
        public FeatureSegmentationClientController(ISegmentationClientController segmentationClientController, IFeaturesChecker featuresChecker)
        {
            _segmentationClientController = segmentationClientController;
            _featuresChecker = featuresChecker;
        }

        public void AddDisableFeature(string key, FeatureType feature)
        {
            // Uses indexer assignment, so registering a key again replaces its feature instead of
            // throwing.
            _segmentDisableFeature[key] = feature;
        }

        public int GetClientPercent()
        {
            return _segmentationClientController.GetClientPercent();
        }

        public bool IsFeatureEnabled(int percentConfig)
        {
            return _segmentationClientController.IsFeatureEnabled(percentConfig);
        }

        public bool IsFeatureEnabled(string dynConfigKeyForPercent)
        {
            var isFeatureByFeatureChecker = true;
            
            // For a key with no mapping, or before the features checker is initialized, only the
            // segmentation result counts.
            if (_segmentDisableFeature.ContainsKey(dynConfigKeyForPercent) && _featuresChecker.IsInitialized)
            {
                isFeatureByFeatureChecker = !_featuresChecker.IsEnabled(_segmentDisableFeature[dynConfigKeyForPercent]);
            }

            return isFeatureByFeatureChecker && _segmentationClientController.IsFeatureEnabled(dynConfigKeyForPercent);
        }
    }
}
