/*
 * Builds slot 49's component list on top of the dynamic state-machine builder's default set, then
 * adjusts it. FooterComponent is repositioned relative to FooterSoundComponent, and the common
 * wild activator is replaced by the slot's free-spin wild component. The V3 start animation is
 * placed relative to the popup event sender, and an end-of-free-spins footer unlock component is
 * added.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot49;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components.StartSlot;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot49Builder : DynamicGameStateMachineIocBuilder<Slot49BuilderModule>
    {
        public Slot49Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Runs first because the calls below move and replace components that only the base
            // has registered.
            base.AddComponentsInternal();

            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>();
            Bootstrapper
                .ReplaceComponent<CommonWildActivatorComponent, Slot49FreeSpinWildComponent>();

            Bootstrapper
                .InsertAfter<StartSlotAnimationV3Component, PopupEventSenderComponent>()
                .AddComponent<Slot49UnlockFooterOnEndFreeSpinsComponent>();
        }
    }
}
