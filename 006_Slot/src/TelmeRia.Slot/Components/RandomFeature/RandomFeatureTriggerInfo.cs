using System.Threading.Tasks;

namespace TelmeRia.Slot.Components.RandomFeature
{
    /// <summary>A random feature found on the reels: the feature and the cell (reel, line) of the icon that triggered it.</summary>
    public class RandomFeatureTriggerInfo<TFeatureItem>
    {
        public TFeatureItem Feature { get; }
        public int Reel { get; }
        public int Line { get; }

        /// <summary>The feature was triggered (by the component or by a listener of the trigger message).</summary>
        public bool IsFeatureTriggered { get; private set; }

        public Task TriggerAsync()
        {
            IsFeatureTriggered = true;
            return ((IRandomFeatureItem)Feature).TriggerAsync();
        }

        public RandomFeatureTriggerInfo(TFeatureItem feature, int reel, int line)
        {
            Feature = feature;
            Reel = reel;
            Line = line;
        }
    }
}
