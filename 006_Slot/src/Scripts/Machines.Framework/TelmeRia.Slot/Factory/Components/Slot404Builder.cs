/*
 * Reuses the slot 370 builder for slot 404 and adds the default fast-spin components keyed by slot
 * 404's feature type after the inherited set.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot404;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot404Builder : Slot370Builder<Slot404BuilderModule>
    {
        public Slot404Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Runs after the base call, so the fast-spin components follow everything the slot 370
            // builder adds.
            Bootstrapper.AddDefaultFastSpinComponents(FeatureType.Slot404_FastSpin);
        }
    }
}
