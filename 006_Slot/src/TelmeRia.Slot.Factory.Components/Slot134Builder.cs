/*
 * Builds the Slot134 component list. The base dynamic builder fills the list first. This class
 * then removes the common wild activator and reorders the footer pair. It inserts three chains of
 * slot components: one after ScaleComponent, one after PopupEventSender and one after
 * ReelsTouchArea, which carries the wheel, collectible, sticky-wild and sound components.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Slot;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot134.Jackpot;
using TelmeRia.Slot.Slot.Slot134.Scatter;
using TelmeRia.Slot.Slot.Slot134.StickyWild;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.Fx;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot134Builder : DynamicGameStateMachineIocBuilder<Slot134BuilderModule> {
        public Slot134Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            // The anchors ScaleComponent, PopupEventSender and ReelsTouchArea are not added here,
            // so this call has to come first.
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // Every link after the first anchors on a component inserted just before it. For
            // example, the ReelsTouchArea chain runs WheelOfFortune, AnticipatorsReelSoundModel,
            // LandedIcon, FreeSpinsBgSound, StickyIconsDrawOrder, Collectible, StickyWild,
            // RandomSlotSounds. Reordering links means a link could name an anchor that is not yet
            // in the list. The three anchor chains are independent of each other.
            Bootstrapper.InsertAfter<Slot134SubstituteWildComponent, ScaleComponent>()
                .InsertAfter<Slot134JackpotComponent, Slot134SubstituteWildComponent>()
                .InsertAfter<TotalWinAnimationComponent, PopupEventSenderComponent>()
                .InsertAfter<StartSlotPopupComponent, TotalWinAnimationComponent>()
                .InsertAfter<Slot134WheelOfFortuneComponent, ReelsTouchAreaComponent>()
                .InsertAfter<CustomAnticipatorsReelSoundModelComponent, Slot134WheelOfFortuneComponent>()
                .InsertAfter<LandedIconComponent, CustomAnticipatorsReelSoundModelComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, LandedIconComponent>()
                .InsertAfter<StickyIconsDrawOrderComponent, AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<Slot134CollectibleComponent, StickyIconsDrawOrderComponent>()
                .InsertAfter<Slot134StickyWildComponent, Slot134CollectibleComponent>()
                .InsertAfter<RandomSlotSoundsComponent, Slot134StickyWildComponent>();
        }
    }
}
