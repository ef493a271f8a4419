/*
 * Registers slot 286's components on a multi-engine game state machine builder. The generic
 * Slot286Builder<T> holds the component list, and T can be any Slot286BuilderModule with a
 * parameterless constructor; the non-generic Slot286Builder fixes T to Slot286BuilderModule
 * itself. The list is built in stages: base components, three removals, engine, landing, nudging
 * and cash icon components, the default jackpot components, progress listeners, and finally win
 * animation, sounds and out-of-coins.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Slot.Slot.Slot286.CashIcons;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// The plain entry point, using Slot286BuilderModule as the module.
    /// </summary>
    public class Slot286Builder: Slot286Builder<Slot286BuilderModule>
    {
        public Slot286Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
    
    /// <summary>
    /// A derived builder can reuse this whole component list while supplying its own module type.
    /// </summary>
    public class Slot286Builder<T>: MultiEngineGameStateMachineIocBuilder<T>
        where T : Slot286BuilderModule, new()
    {
        public Slot286Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        #region AddComponents

        protected override void AddComponentsInternal()
        {
            // Base components are registered before the removals that follow.
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>().RemoveComponent<AnticipatorsActivatorComponent>();
            
            // The default reel engine component is the only addition given an argument, 0. The
            // multi-engine anticipator activator comes in after the common
            // AnticipatorsActivatorComponent has been removed.
            Bootstrapper.AddComponent<MultiEngineDefaultReelEngineComponent>(0).AddComponent<MultiEngineAnticipatorActivatorComponent>()
            .AddComponent<LandedIconComponent>()
            .AddComponent<CompositeLandingAnimatorComponent>()
            .AddComponent<Slot286OrdinaryNudgingComponent>()
            .AddComponent<Slot286CashIconsComponent>()
            .AddComponent<PaytablePopupComponent>()
            .AddComponent<Slot203JackpotTooltipComponent>();
            
            // The shared jackpot set is added between the slot's own components and the progress
            // listeners.
            Bootstrapper.AddDefaultJackpotComponents();
            
            // Progress listeners for running and restoring progress and for a bonus that
            // completes, is canceled or ends.
            Bootstrapper
            .AddComponent<ProgressRunnerComponent>()
            .AddComponent<ProgressRestoreComponent>()
            .AddComponent<ProgressBonusCompletedComponent>()
            .AddComponent<ProgressBonusCanceledComponent>()
            .AddComponent<ProgressBonusEndedComponent>();
            
            // The closing group: total win animation, welcome, auto-spin and random sounds, and
            // the out-of-coins handling.
            Bootstrapper
            .AddComponent<TotalWinAnimationComponent>()
            .AddComponent<ConditionalWelcomeSoundComponent>()
            .AddComponent<AlternativeAutoSpinsSoundComponent>()
            .AddComponent<RandomSlotSoundsComponent>()
            .AddComponent<OutOfCoinsComponent>();
        }

        #endregion
    }
}
