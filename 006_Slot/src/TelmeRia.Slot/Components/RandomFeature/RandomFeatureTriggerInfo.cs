namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>
    /// A random feature that a spin triggered: the feature and the cell (reel, line) of the icon that triggered it.
    /// </summary>
    public class RandomFeatureTriggerInfo<TFeatureItem> where TFeatureItem : IRandomFeatureItem
    {
        public TFeatureItem Feature { get; }

        public int Reel { get; }

        public int Line { get; }

        public RandomFeatureTriggerInfo(TFeatureItem feature, int reel, int line)
        {
            Feature = feature;
            Reel = reel;
            Line = line;
        }
    }
}
