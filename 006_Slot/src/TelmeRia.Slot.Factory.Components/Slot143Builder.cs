/*
 * Sets up machine 143 on the multi-engine base. It keeps the common wild activator instead of
 * removing it and moves it after the landing animator. The anticipator activator goes after the
 * reel engine component, and the footer goes before its sound. A chain of sound, total win and
 * draw order components starts after ReelsTouchAreaComponent. The free spins nudging and free
 * spins components are placed next to the scatter and free spin animation components.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot143;
using TelmeRia.Slot.Slot.Slot143.SlotSwitching;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot143Builder : MultiEngineGameStateMachineIocBuilder<BootstrapperModules.Slot143BuilderModule>
    {
        public Slot143Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // the engines' anticipators (the module's MultiEngineReelAnticipatorsActivatorComponent) are made on the reel engines
            Bootstrapper.MoveAfter<AnticipatorsActivatorComponent, TelmeRia.Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>();

            // The MoveAfter of CommonWildActivatorComponent anchors on
            // CompositeLandingAnimatorComponent, so it must follow the two landing inserts. The
            // last two inserts leave the chain and need ScatterAnimationComponent and
            // FreeSpinAnimationComponent from the base list.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .MoveAfter<CommonWildActivatorComponent, CompositeLandingAnimatorComponent>()
                .InsertAfter<WelcomeSoundComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<TotalWinAnimationComponent, WelcomeSoundComponent>()
                .InsertAfter<RandomSlotSoundsComponent, TotalWinAnimationComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, RandomSlotSoundsComponent>()
                .InsertAfter<UpperOrderedMultiEngineIconsDrawOrderComponent, AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<Slot143FreeSpinsNudgingComponent,ScatterAnimationComponent>()
                .InsertAfter<Slot143FreeSpinsComponent,FreeSpinAnimationComponent>();

        }  
    }
}
