/*
 * Extends the dynamic state-machine builder's set for slot 55. It reorders the footer pair and
 * appends an icon system updater plus the slot's shake, random wild, substitute wild and mammoth
 * action provider components.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot55;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot55Builder : DynamicGameStateMachineIocBuilder<Slot55BuilderModule>
    {
        public Slot55Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The reorder runs before the additions below, so it only touches components the base
            // registered.
            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>();

            // Components are appended in this order, with the icon system updater ahead of the
            // four slot-specific components.
            Bootstrapper
                .AddComponent<UpdateIconSystemComponent>()
                .AddComponent<Slot55ShakeSlotComponent>()
                .AddComponent<Slot55RandomWildComponent>()
                .AddComponent<Slot55SubstituteWildComponent>()
                .AddComponent<Slot55MammothActionProviderComponent>();
        }
    }
}
