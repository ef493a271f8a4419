/*
 * Builds the Slot135 component list. The base dynamic builder fills the list, and this class
 * removes the common wild activator and reorders the footer pair. It inserts an expandable wild
 * after the footer and three wild and animation components after ScaleComponent. It then adds the
 * slot's remaining components, and a final call moves the animations after the last one added.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot135;
using TelmeRia.Slot.Slot.Slot135.ProgressBonus;
using TelmeRia.Slot.Slot.Slot135.ReferenceAnimation;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;
using Monosyne.Scene.Common.ContentVisibility;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot135Builder : DynamicGameStateMachineIocBuilder<Slot135BuilderModule> {
        public Slot135Builder (SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            base.AddComponentsInternal();

            // It is removed before the slot's own wild activator is inserted below.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            // The expandable wild anchors on FooterComponent, so it follows the footer's position
            // as set by MoveBefore. The three components anchored on ScaleComponent each name
            // ScaleComponent directly, not the previous link. MoveAnimationsAfter anchors on
            // AutoSpinsFreeSpinsSoundComponent, so it has to stay after the AddComponent call that
            // adds that component.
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
