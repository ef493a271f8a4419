/*
 * Holds the random feature settings: item count, per-spin turnover count, trigger limit, holder
 * pool size, two animation durations and the feature-to-icon mappings. The feature list is derived
 * from the mappings, one entry per mapping and in the same order, so a feature appears in Features
 * only if it has a mapping.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.RandomFeature
{
    internal class RandomFeatureConfig<TFeatureItem> where TFeatureItem : IRandomFeatureItem
    {
        public int ItemsCount { get; }
        public int EverySpinTurnoverCount { get; }
        public int MaxFeatureTriggerCount { get; }
        public int HolderPoolSize { get; }
        public int SingleMoveDuration { get; }
        public int FallDuration { get; }
        public IList<TFeatureItem> Features { get; protected set; }
        public IReadOnlyList<RandomFeatureIconMapping<TFeatureItem>> FeatureIconMappings { get; }
        /// <summary>
        /// The argument order differs from the property order: the holder pool size comes after the
        /// two durations.
        /// </summary>
        public RandomFeatureConfig( int itemsCount, int spinTurnoverCount, int maxFeatureTriggerCount, int singleMoveDuration, int fallDuration, int holderPoolSize, 
                IEnumerable<RandomFeatureIconMapping<TFeatureItem>> mappings )
        {
            ItemsCount = itemsCount;
            EverySpinTurnoverCount = spinTurnoverCount;
            MaxFeatureTriggerCount = maxFeatureTriggerCount;
            SingleMoveDuration = singleMoveDuration;
            FallDuration = fallDuration;
            HolderPoolSize = holderPoolSize;
            // The mappings are read into a list once, and Features is built from that list so the
            // two match index for index.
            FeatureIconMappings = mappings.ToList();
            Features = FeatureIconMappings.Select( i => i.Feature ).ToList();
        }
    }
}
