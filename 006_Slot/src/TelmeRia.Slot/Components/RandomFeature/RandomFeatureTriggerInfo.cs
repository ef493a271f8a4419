namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>A random feature found on the reels: the feature and the cell (reel, line) of the icon that triggered it.</summary>
    public class RandomFeatureTriggerInfo<TFeatureItem>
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
