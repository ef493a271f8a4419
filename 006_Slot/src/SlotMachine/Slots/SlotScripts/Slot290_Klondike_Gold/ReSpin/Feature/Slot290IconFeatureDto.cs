/*
 * Holds one feature hit: the triggering icon id, its reel/line position and the feature type key.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature
{
    public class Slot290IconFeatureDto
    {
        public int TriggerIconId { get; set; }
        public Point IconPosition { get; set; }
        public string FeatureType { get; set; }
    }
}
