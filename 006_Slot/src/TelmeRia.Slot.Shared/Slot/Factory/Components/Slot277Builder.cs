/*
 * Assembles the component list for a multi-engine slot game by overriding the single
 * component-registration hook of a generic state-machine builder. The override lets the base class
 * register its defaults first, then removes two of them, appends this slot's reel, icon, jackpot,
 * mode, bonus, progress, popup and sound components in one chained call, and ends with the shared
 * jackpot set. The module type is left open as T, so the caller decides which builder module is
 * used.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot277.AverageBet;
using TelmeRia.Slot.Slot.Slot277.Icons;
using TelmeRia.Slot.Slot.Slot277.Jackpot;
using TelmeRia.Slot.Slot.Slot277.Sound;
using TelmeRia.Slot.Slot.Slot277.SlotSwitcher;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot277.FreeSpins;
using TelmeRia.Slot.Slot.Slot277.SuperBonus;
using TelmeRia.Slot.Slot.Slot277.GoodFortune;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.Paytable;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Generic over the builder module, and T must have a parameterless constructor because of the
    /// new() constraint.
    /// </summary>
    public class Slot277Builder<T>: MultiEngineGameStateMachineIocBuilder<T>
        where T : MultiEngineComponentsBuilderModule, new()
    {
        public Slot277Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
            
        }
        
        protected override void AddComponentsInternal()
        {
            // Base registration runs first so that the removals below act on the defaults it has
            // just added.
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();
                
            // Each AddComponent returns the bootstrapper, which lets the whole list be written as
            // one chain; only the reel engine call passes an argument, 0.
            Bootstrapper
            .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
            .AddComponent<MultiEngineIconsDrawOrderComponent>()
            .AddComponent<LandedIconComponent>()
            .AddComponent<Slot277IconsCashComponent>()
            .AddComponent<Slot203JackpotTooltipComponent>()
            .AddComponent<Slot277JackpotPanelStateComponent>()
            .AddComponent<Slot277ModeSwitcherComponent>()
            .AddComponent<CustomBackgroundComponent>()
            .AddComponent<RandomSlotSoundsComponent>()
            .AddComponent<CompositeLandingAnimatorComponent>()
            .AddComponent<TotalWinAnimationComponent>()
            .AddComponent<Slot277AverageBetIndicatorInitComponent>()
            .AddComponent<Slot277AverageBetIndicatorUpdateComponent>()
            .AddComponent<Slot277FreeSpinsModeComponent>()
            .AddComponent<Slot277SuperBonusPopupComponent>()
            .AddComponent<ProgressBonusEndedComponent>()
            .AddComponent<ProgressBonusCanceledComponent>()
            .AddComponent<ProgressBonusCompletedComponent>()
            .AddComponent<ProgressRestoreComponent>()
            .AddComponent<Slot277GoodFortuneComponent>()
            .AddComponent<AverageBetRecoveryComponent>()
            .AddComponent<PaytablePopupComponent>()
            .AddComponent<StartSlotComponent>()
            .AddComponent<Slot277SoundComponent>()
            .AddComponent<OutOfCoinsComponent>();
            
            // Runs last, after every slot-specific component, and goes through a bootstrapper
            // helper instead of the chain.
            Bootstrapper.AddDefaultJackpotComponents();
        }
    }
} 
