using TelmeRia.Core;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>The messages the random feature component sends.</summary>
    public static class RandomFeatureEvents
    {
        /// <summary>
        /// A random feature came out of the panel. A listener that triggers the feature itself holds the awaiter
        /// (AddRef/Release) until it is done; the component triggers the features nobody triggered.
        /// </summary>
        public class FeatureTriggered<TFeatureItem>
        {
            public FeatureTriggered(RandomFeatureTriggerInfo<TFeatureItem> featureInfo, Awaiter<bool> awaiter)
            {
                FeatureInfo = featureInfo;
                Awaiter = awaiter;
            }

            public RandomFeatureTriggerInfo<TFeatureItem> FeatureInfo { get; }

            public Awaiter<bool> Awaiter { get; }
        }
    }
}
