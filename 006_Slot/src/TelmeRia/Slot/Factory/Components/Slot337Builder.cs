/*
 * Configures the Slot337 game by inheriting the Slot256Builder component setup and exchanging only
 * its feature-bet component.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot256;
using TelmeRia.Slot.Slot.Slot256.FeatureBet;
using TelmeRia.Slot.Slot.Slot337;
using TelmeRia.Shared.Slot.Factory.Components;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot337Builder : Slot256Builder<Slot337BuilderModule>
    {
        public Slot337Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
            
        }

        

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // This runs after the base call, so the swap applies to the set the base has built.
            // Slot256FeatureBetComponent gives way to Slot337FeatureBetComponent.
            Bootstrapper
                .ReplaceComponent<Slot256FeatureBetComponent, Slot337FeatureBetComponent>();
        }
    }
}
