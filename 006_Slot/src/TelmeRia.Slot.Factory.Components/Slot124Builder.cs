/*
 * Builds the Slot124 component list. The base dynamic builder fills the list first. This class
 * then removes the common wild activator and reorders the footer pair. It places two nudging
 * components before the footer and an icons draw-order component after the popup event sender.
 * Five sound and animation components are added without anchors at the end.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Monosyne.Components;
using Monosyne.Core;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.Particles;
using Monosyne.Scene.Common.Reels;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline;
using Monosyne.Scene.V3.Coastline.Prefab.Bank.Entity;
using TelmeRia.Shared.Slot.Components.Sounds;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot124Builder : DynamicGameStateMachineIocBuilder<Slot124BuilderModule> {
        public Slot124Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // The footer's position must be settled before the next statement, because the nudging
            // components use FooterComponent as their anchor.
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // Both components anchor on FooterComponent, so where they land follows the footer's
            // position as set by the line above.
            Bootstrapper
                .InsertBefore<Slot124OrdinaryNudgingComponent, FooterComponent>()
                .InsertBefore<Slot124FreeSpinsNudgingComponent, FooterComponent>();

            // This relies on PopupEventSenderComponent already being registered by the base call.
            Bootstrapper.InsertAfter<DefaultIconsDrawOrderComponent, PopupEventSenderComponent>();

            // These are added through AddComponent rather than inserted next to an anchor. Their
            // order is the call order, starting with the reel sound model and ending with the
            // welcome sound.
            Bootstrapper
                .AddComponent<CustomAnticipatorsReelSoundModelComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<WelcomeSoundComponent>();
        }
    }
}
