/*
 * Configures the multi-engine state-machine builder for Slot189, reusing components from the
 * Slot137, Slot155 and Slot180 namespaces. It removes the common wild activator and adds ten
 * components with plain AddComponent calls. It then places the Slot189 progressive and sticky-icon
 * components in a chain after FreeSpinAnimationComponent. The using aliases pin names such as
 * TotalWinAnimationComponent and AutoSpinsFreeSpinsSoundComponent to one specific namespace. Only
 * a generic form is declared, so callers supply the module type.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot155;
using TelmeRia.Slot.Slot.Slot180;
using TelmeRia.Slot.SlotCommon;
using Slot189FreeSpinsSelectorComponent = TelmeRia.Slot.Slot.Slot189.ScatterGame.Slot189FreeSpinsSelectorComponent;
using Slot189JackpotComponent = TelmeRia.Slot.Slot.Slot189.Slot189JackpotComponent;
using Slot189ProgressiveComponent = TelmeRia.Slot.Slot.Slot189.Progressive.Slot189ProgressiveComponent;
using Slot189StickyIconComponent = TelmeRia.Slot.Slot.Slot189.Slot189StickyIconComponent;
using AutoSpinsFreeSpinsSoundComponent = TelmeRia.Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent;
using TotalWinAnimationComponent = TelmeRia.Slot.SlotCommon.TotalWinAnimationComponent;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot189Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : MultiEngineComponentsBuilderModule, new()
    {
        public Slot189Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();                                

            // None of these calls names an anchor component. The two components that get a fixed
            // position are placed below with InsertAfter.
            Bootstrapper.AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot189FreeSpinsSelectorComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<Slot137IconsCashComponent>()
                .AddComponent<Slot189JackpotComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot155JackpotTooltipComponent>()
                .AddComponent<Slot180WelcomeSoundComponent>();


            // FreeSpinAnimationComponent is not added in this method, so it has to come from the
            // base call. The sticky component then anchors on the progressive component inserted
            // just before it.
            Bootstrapper.InsertAfter<Slot189ProgressiveComponent, FreeSpinAnimationComponent>()            
            .InsertAfter<Slot189StickyIconComponent, Slot189ProgressiveComponent>();
        }
    }
}
