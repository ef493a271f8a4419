/*
 * Takes the dynamic state-machine builder's set for slot 59, removes the common wild activator and
 * repositions FooterComponent relative to FooterSoundComponent.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot59Builder : DynamicGameStateMachineIocBuilder<Slot59BuilderModule>
    {
        public Slot59Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Removal comes before the move, so the move acts only on the base footer components.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
        }
    }
}
