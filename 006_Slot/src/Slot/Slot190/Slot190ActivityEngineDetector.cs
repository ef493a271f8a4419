/*
 * Detects when a feature starts: besides the base rule, a spin also starts one when its respin
 * count becomes positive after a previous response that had zero.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190ActivityEngineDetector : FeatureActivityEngineDetector
    {
        public Slot190ActivityEngineDetector(string featureType) : base(featureType, false)
        {
        }

        protected override bool IsFeatureStart(SpinResponse current, SpinResponse prevoius)
        {
            // A null previous response never counts as a respin start.
            return base.IsFeatureStart(current, prevoius) ||
                current.ReSpinCount > 0 && prevoius != null && prevoius.ReSpinCount == 0;
        }
    }
}
