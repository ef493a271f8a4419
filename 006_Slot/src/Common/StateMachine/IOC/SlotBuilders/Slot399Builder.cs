/*
 * Reuses the Slot361 builder with Slot399MaasBuilderModule. After the inherited setup, it adds the
 * default fast spin components, gated on the Slot399_ItsJellyTimeFastSpin feature type.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot399;
using Slots.Common.FeatureChecker;
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot399Builder : Slot361Builder<Slot399MaasBuilderModule>
    {
        public Slot399Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .AddDefaultFastSpinComponents(FeatureType.Slot399_ItsJellyTimeFastSpin);
        }
    }
}
