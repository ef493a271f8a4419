using System.Collections.Generic;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>
    /// Which icons trigger a random feature: each trigger icon with the icon it turns into when the feature is triggered.
    /// </summary>
    public class RandomFeatureIconMapping<TFeatureItem>
    {
        public TFeatureItem Feature { get; }

        public IReadOnlyDictionary<int, int> IconTriggerTransitions { get; }

        public RandomFeatureIconMapping(TFeatureItem feature, IReadOnlyDictionary<int, int> iconTriggerTransitions)
        {
            Feature = feature;
            IconTriggerTransitions = iconTriggerTransitions;
        }
    }
}
