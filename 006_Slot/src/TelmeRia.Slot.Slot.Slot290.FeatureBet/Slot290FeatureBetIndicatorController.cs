/*
 * Switches FeatureBetId to the index of the first configured value whose index differs from the
 * current id. With two distinct values, 0 becomes 1 and 1 becomes 0. With three, 0 goes to 1, and
 * 1 or 2 goes to 0.
 */
using System.Linq;
using TelmeRia.Slot.Components.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet
{
    internal class Slot290FeatureBetIndicatorController
    {
        private readonly FeatureBetFeatureManager _featureManager;

        public Slot290FeatureBetIndicatorController(FeatureBetFeatureManager featureManager)
        {
            _featureManager = featureManager;
        }

        public void UpdateFeatureBet()
        {
            var minValue = _featureManager.FeatureBetValues.Where((f, i) => i != _featureManager.FeatureBetId).FirstOrDefault();
            _featureManager.FeatureBetId = _featureManager.FeatureBetValues.IndexOf(minValue);
        }
    }
}
