/*
 * Builds the Slot129 component list. The base dynamic builder fills the list, and this class
 * removes the common wild activator and the anticipators activator. It then reorders the footer
 * pair, places two landing components after ScaleComponent and adds the slot's sticky-wild,
 * progress and sound components. A final call moves the animations after the welcome sound.
 */
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot129.ProgressPanel;
using Monosyne.Core;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.Reels;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot129Builder : DynamicGameStateMachineIocBuilder<Slot129BuilderModule> {
        public Slot129Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            base.AddComponentsInternal();

            // Both activators are taken out before the adds below, so neither is present in the
            // finished list.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>();

            // Both landing components anchor directly on ScaleComponent instead of on each other.
            // If each is placed immediately after ScaleComponent, LandedIcon ends up ahead of
            // CompositeLandingAnimator. The final MoveAnimationsAfter call anchors on
            // WelcomeSoundComponent, so it must stay after the AddComponent call that adds
            // WelcomeSoundComponent.
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, ScaleComponent>()
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<StickyIconsDrawOrderComponent>()
                .AddComponent<Slot129StickyWildComponent>()
                .AddComponent<Slot129ProgressPanelComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .MoveAnimationsAfter<WelcomeSoundComponent>();                
        }
    }
}
