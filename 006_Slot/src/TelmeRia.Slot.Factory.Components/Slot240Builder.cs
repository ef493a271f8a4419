/*
 * Builds Slot240 on the multi-engine state-machine builder. After the base registration it removes
 * the common wild activator. It appends popup, footer decorator, the with-config reel engine,
 * landing, total-win, sound, free-spins animator, spinned-reels, free-spins and draw-order
 * components. It then inserts the rapid jackpots component ahead of rate-us.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot240.FreeSpins;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot240Builder : MultiEngineGameStateMachineIocBuilder<Slot240BuilderModule>
    {
        public Slot240Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The footer decorator is added before the reel engine, and the free-spins animator
            // wrapper before the Slot240 free-spins component. The chain's order decides these
            // relative positions.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
            .AddComponent<StartSlotPopupComponent>()
            .AddComponent<SpinStopFooterDecoratorComponent>()
            .AddComponent<MultiEngineWithConfigDefaultReelEngineComponent>()
            .AddComponent<LandedIconComponent>()
            .AddComponent<CompositeLandingAnimatorComponent>()
            .AddComponent<TotalWinAnimationComponent>()
            .AddComponent<RandomSlotSoundsComponent>()
            .AddComponent<Slot240FreeSpinsAnimatorWrapper>()
            .AddComponent<Slot240SpinnedReelsComponent>()
            .AddComponent<Slot240FreeSpinsComponent>()
            .AddComponent<MultiEngineIconsDrawOrderComponent>()
            .AddComponent<AutoSpinsFreeSpinsSoundComponent>();
            
            // This anchors on the rate-us component, which must already be in the list when the
            // insert runs.
            Bootstrapper.InsertBefore<Slot.Slot240.Rapids.Slot240RapidJackpotsComponent, StateMachineRateUsComponent>();
        }
    }
}
