/*
 * Reuses the slot 377 builder for slot 411 and appends the default fast-spin components keyed by
 * slot 411's feature type.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot411;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot411Builder : Slot377Builder<Slot411BuilderModule>
    {
        public Slot411Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Called after the base, so the fast-spin set follows the inherited slot 377
            // components.
            Bootstrapper.AddDefaultFastSpinComponents(FeatureType.Slot411_FastSpin);
        }
    }
}
