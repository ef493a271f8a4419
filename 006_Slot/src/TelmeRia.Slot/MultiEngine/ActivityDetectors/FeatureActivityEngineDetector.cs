using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors
{
    /// <summary>
    /// An engine active while the response holds the feature of the given trigger type (SpinResponse.Features). On the
    /// spin that starts the feature (the previous response without it) the engine is active only when
    /// <c>isActiveOnFeatureStart</c> is set: that spin still plays on the engines the feature then replaces. A response
    /// without a previous one (the start answer, a recovery) is no start.
    /// </summary>
    public class FeatureActivityEngineDetector : IActivityEngineDetector
    {
        private readonly string _featureType;
        private readonly bool _isActiveOnFeatureStart;

        public FeatureActivityEngineDetector(string featureType, bool isActiveOnFeatureStart = true)
        {
            _featureType = featureType;
            _isActiveOnFeatureStart = isActiveOnFeatureStart;
        }

        public virtual bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            if (current == null || !current.IsFeatureExists(_featureType))
            {
                return false;
            }

            return _isActiveOnFeatureStart || !IsFeatureStart(current, previous);
        }

        protected virtual bool IsFeatureStart(SpinResponse current, SpinResponse previous)
        {
            return previous != null && current.IsFeatureExists(_featureType) && !previous.IsFeatureExists(_featureType);
        }
    }
}
