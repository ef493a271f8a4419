/*
 * Builds the VellaTix keno pipeline by reusing the Slot277 builder with its own module. It then
 * adds a route update component and configures the Maas components.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.VellaTix;

namespace TelmeRia.Slot.Factory.Components
{
    public class VellaTixBuilder : Slot277Builder<VellaTixBuilderModule>
    {

        public VellaTixBuilder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {            
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // This runs after the Slot277 base setup; the route update component is added, and
            // then ConfigureMaasComponents is called on the same chain.
            Bootstrapper
                .AddComponent<Slot.VellaTix.ZentebexRouteUpdateComponent>()
                .ConfigureMaasComponents();
        }
    }
}
