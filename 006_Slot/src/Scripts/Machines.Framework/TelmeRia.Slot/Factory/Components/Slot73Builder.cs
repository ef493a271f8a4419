/*
 * Takes the dynamic state-machine builder's set for slot 73, removes the common wild activator,
 * reorders the footer pair and appends the start-slot animation component.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot73Builder : DynamicGameStateMachineIocBuilder<Slot73BuilderModule>
    {
        public Slot73Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            // One fluent chain, so the removal and reorder are applied before the animation
            // component is appended.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .MoveBefore<FooterComponent, FooterSoundComponent>()
                .AddComponent<StartSlotAnimationComponent>();
        }
    }
}
