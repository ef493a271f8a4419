/*
 * Sets up the component list for the Slot223 game on top of the multi-engine state-machine
 * builder. The base registration runs first. Then the common wild activator is removed and reel,
 * animation, sound, popup, sticky-icon and landing components are appended. Last, the progressive
 * and jackpot components are inserted into the existing sequence. Each insertion is positioned
 * relative to a component that must already be in the list.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot223;
using TelmeRia.Slot.Slot.Slot223.ScatterGame;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot223Builder : MultiEngineGameStateMachineIocBuilder<Slot223BuilderModule>
    {
        public Slot223Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        /// <summary>
        /// The base registration runs first, so the removal and the relative insertions below act
        /// on the list it has already built.
        /// </summary>
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<Slot.Slot203.Slot203JackpotTooltipComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<Slot223FreeSpinsSelectorComponent>()
                .AddComponent<Slot223StickyIconComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>();
            Bootstrapper.InsertBefore<Slot.Slot223.Progressive.Slot223ProgressiveComponent, StateMachineRateUsComponent>();
            // This anchors on the progressive component inserted by the statement above, so the
            // two statements must keep this order. Read as written, the sequence becomes jackpot,
            // then progressive, then rate-us.
            Bootstrapper.InsertBefore<Slot223JackpotComponent, Slot.Slot223.Progressive.Slot223ProgressiveComponent>();
        }
    }
}
