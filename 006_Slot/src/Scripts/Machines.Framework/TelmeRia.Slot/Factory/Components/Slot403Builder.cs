/*
 * Reuses the slot 371 builder for slot 403 and changes only which fast-spin components are
 * registered.
 */
using TelmeRia.Slot.Slot.Slot403;
using TelmeRia.Shared.Slot.Factory.Components;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot403Builder : Slot371Builder<Slot403BuilderModule>
    {
        public Slot403Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        /// <summary>
        /// Overrides the base hook so slot 403 gets the default fast-spin set keyed by its own
        /// feature type.
        /// </summary>
        protected override void AddFastSpinComponents()
        {
            Bootstrapper.AddDefaultFastSpinComponents(FeatureType.Slot403_FastSpin);
        }
    }
}
