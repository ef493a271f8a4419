/*
 * Builds the Slot109 component pipeline on top of the dynamic state machine builder. After the
 * base registration it removes the common wild activator, moves the footer sound relative to the
 * footer and places the tighten component before the footer. It then inserts the start animation
 * after the popup event sender and adds the sound, sticky-icon, draw-order, free-spins background
 * and total-win components.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Slot.Slot.Slot109;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot109Builder : DynamicGameStateMachineIocBuilder<Slot109BuilderModule>
    {
        public Slot109Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // The footer sound is moved relative to FooterComponent before Slot109TightenComponent
            // is inserted against that same footer anchor below.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .MoveBefore<FooterComponent, FooterSoundComponent>();
            Bootstrapper
                .InsertBefore<Slot109TightenComponent, FooterComponent>();
            // StartSlotAnimationV3Component is anchored on PopupEventSenderComponent, which the
            // base registration is expected to supply.
            Bootstrapper
                .InsertAfter<StartSlotAnimationV3Component, PopupEventSenderComponent>();
            // These components are added without any anchor, in the order listed.
            Bootstrapper
                .AddComponent<CustomAnticipatorsReelSoundModelComponent>()
                .AddComponent<StickyIconComponent>()
                .AddComponent<Slot109UpperOrderedIconsDrawOrderComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<TotalWinAnimationComponent>();
        }
    }
}
