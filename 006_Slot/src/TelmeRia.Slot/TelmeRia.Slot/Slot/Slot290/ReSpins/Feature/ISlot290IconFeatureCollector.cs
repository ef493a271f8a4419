/*
 * Returns a sequence of icon feature records and names the feature types as string keys.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature
{
    public interface ISlot290IconFeatureCollector
    {
        IEnumerable<Slot290IconFeatureDto> GetFeaturesData();
    }

    /// <summary>
    /// Each value equals its identifier through nameof, so renaming a constant changes the key it
    /// carries.
    /// </summary>
    public static class Slot290FeatureTypes
    {
        public const string UpgradeIcons = nameof(UpgradeIcons);
        public const string ExpandSlot = nameof(ExpandSlot);
        public const string JackpotWheelBonus = nameof(JackpotWheelBonus);
        public const string Payouts = nameof(Payouts);
    }
}
