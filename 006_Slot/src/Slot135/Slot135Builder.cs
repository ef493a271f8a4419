using Slots.Slot135.Bootstrapper;
using Slots.Slot135.Bootstrapper.ViewModels.Background;
using Slots.Slot135.Components.Background;
using Slots.Slot135.Components.ProgressBonus;
using Slots.Slot135.Components.ProgressBonus.Model;
using Slots.Slot135.Components.ReferenceAnimation;
using Slots.Slot135.Config;
using Slots.Slot135.Sound.Spin;
using Slots.Slot135.Sound.Transitions;
using Slots.Slot135.Sound.Winning;
using TelmeRia.Shared.Common.UI.Components.ViewModels.BonusFeatureHighlight.SubUi;
using TelmeRia.Shared.Common.UI.Components.ViewModels.FreeSpin;
using TelmeRia.Shared.Common.UI.TotalWinAnimation;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.Background;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Ioc;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.Ioc.ViewModels.Background;
using TelmeRia.Slot.Multipliers;
using TelmeRia.Slot.Multipliers.Multiplier.ScreenMultiplier;
using TelmeRia.Slot.Rule;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot135;
using TelmeRia.Slot.Slot.Slot135.ProgressBonus;
using TelmeRia.Slot.Slot.Slot135.ReferenceAnimation;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;
using TelmeRia.Slot.Slot.Slot135.WildAnimations.Animators;
using TelmeRia.Slot.Slot.Slot135.WildAnimations.Animators.Wild;
using Monosyne.Scene.Common.ContentVisibility;
using V3.Common.Audio;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot135Builder : DynamicGameStateMachineIocBuilder<Slot135BuilderModule> {
        public Slot135Builder (SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertAfter<Slot135ExpandableWildComponent, FooterComponent>()
                .InsertAfter<Slot135SubstituteWildComponent, ScaleComponent>()
                .InsertAfter<Slot135WildActivatorComponent, ScaleComponent>()
                .InsertAfter<Slot135FairyAnimationComponent, ScaleComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<DefaultIconsDrawOrderComponent>()
                .AddComponent<Slot135StickyWildComponent>()
                .AddComponent<Slot135ProgressPanelComponent>()
                .AddComponent<Slot135RandomSlotSoundsComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<Slot135ProgressionGameMapComponent>()
                .AddComponent<ReferenceFlyingAnimationComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .MoveAnimationsAfter<AutoSpinsFreeSpinsSoundComponent>();
        }
    }
}
