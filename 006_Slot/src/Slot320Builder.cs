/*
 * Registers the component sets for several slot games with the slot bootstrapper. Each builder
 * overrides AddComponentsInternal and lets its base builder register first. It then removes
 * inherited components it does not use, adds its own list, and finally reorders a few entries. The
 * builders share no state beyond the Bootstrapper passed to their constructor, and every step is
 * chained on it. Order within each method matters, because removals and moves act on the list as
 * earlier calls left it. The generic Slot326Builder lets subclasses plug in a module type derived
 * from Slot326BuilderModule.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot291.Jackpots;
using TelmeRia.Slot.Slot.Slot320.Cash;
using TelmeRia.Slot.Slot.Slot320.FeatureBet;
using TelmeRia.Slot.Slot.Slot320.FreeSpinsCounter;
using TelmeRia.Slot.Slot.Slot320.Jackpot;
using TelmeRia.Slot.Slot.Slot320.Nudge;
using TelmeRia.Slot.Slot.Slot320.RespinsCounter;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.Slot.Slot290.Sound.Component;
    using TelmeRia.Slot.Slot.Slot320.Modules;

    /// <summary>
    /// Builds slot 320 on the multi-engine state machine base with Slot320BuilderModule. It mixes
    /// its own components with the jackpot provider and jackpot component from slot 291 and a sound
    /// component from slot 290.
    /// </summary>
    public class Slot320Builder : MultiEngineGameStateMachineIocBuilder<Slot320BuilderModule>
    {
        public Slot320Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The base registration runs first, so the removals, additions and moves below all act
            // on the list as it stands after it.
            base.AddComponentsInternal();
            // Drops the common wild activator and the start-bonus component from the inherited
            // set; neither is added back later in this method.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            // The reel engine is the only component in this chain given an argument; the rest are
            // added in the order listed.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot320NudgingComponent>()
                .AddComponent<Slot320CashIconComponent>()
                .AddComponent<Slot291JackpotDataProvider>()
                .AddComponent<Slot291JackpotComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<DefaultTotalWinAfterBonusComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot320FeatureBetComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<DefaultFreeSpinsAfterBonusComponent>()
                .AddComponent<Slot320HideCounterComponent>()
                .AddComponent<Slot320RecoveryCounterComponent>()
                .AddComponent<Slot320ReSpinCounterUpdateComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<Slot320JackpotPopupListenerComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot290SoundComponent>();

            // These moves must follow the chain above, because Slot290SoundComponent only joins
            // the list in that chain's last call and is then placed after Slot291JackpotComponent.
            // The free-spin animation is likewise moved ahead of the scatter animation.
            Bootstrapper.MoveBefore<FreeSpinAnimationComponent, ScatterAnimationComponent>()
                .MoveAfter<Slot290SoundComponent, Slot291JackpotComponent>();
        }
    }

    /// <summary>
    /// Builds slot 321 on the same multi-engine base. Its anticipation, jackpot, progressive
    /// feature-bet, fake-reel, sound and character idle components come from the Slot321
    /// namespaces.
    /// </summary>
    public class Slot321Builder : MultiEngineGameStateMachineIocBuilder<BootstrapperModules.Slot321BuilderModule>
    {
        public Slot321Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Unlike slot 320, only the common wild activator is removed here, so
            // StartBonusComponent stays in the inherited set.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper.AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot.Slot321.Anticipation.Slot321AnticipationComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<CashIconsComponent>()
                .AddComponent<Slot.Slot321.Jackpot.Slot321JackpotDataProviderComponent>()
                .AddComponent<Slot.Slot321.Jackpot.Slot321JackpotComponent>()
                .AddComponent<Slot.Slot321.FeatureBet.Slot321ProgressiveByBetComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot.Slot321.FakeReels.Slot321FakeReelsComponent>()
                .AddComponent<Slot.Slot321.Sounds.Slot321SoundComponent>()
                .AddComponent<Slot.Slot321.Character.Slot321CharacterIdleAnimationHandler>();
        }
    }

    /// <summary>
    /// Builds slot 322 on DynamicGameStateMachineIocBuilder rather than on the multi-engine base
    /// used by the other builders in this file.
    /// </summary>
    public class Slot322Builder : DynamicGameStateMachineIocBuilder<BootstrapperModules.Slot322BuilderModule>
    {
        public Slot322Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // The anticipators activator is removed along with the wild activator;
            // AnticipationComponent is placed by the insert chain further down instead.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>();

            Bootstrapper.AddComponent<OutOfCoinsComponent>()
                .AddComponent<Slot.Slot322.Jackpots.Slot322JackpotDataProviderComponent>()
                .AddComponent<Slot.Slot322.Jackpots.Slot322JackpotComponent>()
                .AddComponent<Slot.Slot322.Components.Slot322ShowStartSlotPopupComponent>()
                .AddComponent<Slot.Slot322.FreeSpins.Slot322FreeSpinsEndComponent>()
                .AddComponent<Slot.Slot322.FreeSpins.Slot322FreeSpinsBgComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<StateMachineStateComponent>()
                .AddComponent<Slot.Slot322.Components.Slot322StickyComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<Slot.Slot322.CashIcons.Slot322CashIconsComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>();

            // Places the footer component ahead of the footer sound component in the final order.
            Bootstrapper.MoveBefore<Footer.FooterComponent, Footer.FooterSoundComponent>();

            // Each call after the first anchors on a type placed by an earlier call:
            // LandedIconComponent on ScaleComponent, CompositeLandingAnimatorComponent on
            // LandedIconComponent, and AnticipationComponent on CompositeLandingAnimatorComponent.
            // Each link therefore relies on the one before it having run. None of the four
            // inserted types is added by AddComponent in this method.
            Bootstrapper.InsertAfter<Slot.Slot322.ScatterPopup.Slot322ScatterSelectionComponent, ScaleComponent>()
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<AnticipationComponent, CompositeLandingAnimatorComponent>();
        }
    }

    /// <summary>
    /// Concrete slot 326 builder that closes the generic Slot326Builder over Slot326BuilderModule
    /// and adds nothing of its own.
    /// </summary>
    public class Slot326Builder : Slot326Builder<Slot326BuilderModule>
    {
        public Slot326Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper) { }


    }

    /// <summary>
    /// Shared slot 326 setup with a fixed component list. The constraint lets a subclass supply any
    /// module type derived from Slot326BuilderModule that has a parameterless constructor.
    /// </summary>
    public abstract class Slot326Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : Slot326BuilderModule, new()
    {
        public Slot326Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            Bootstrapper
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot.Slot307.StartSlot.Slot307StartSlotPopupComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<Slot.Slot326.Chips.Slot326CashIconsComponent>()
                .AddComponent<Slot.Slot326.Respin.Slot326ReSpinPanelComponent>()
                .AddComponent<Slot.Slot326.Respin.Slot326ReSpinComponent>()
                .AddComponent<Slot.Slot326.SlotSwitcher.Slot326SlotSwitcherComponent>()
                .AddComponent<Slot.Slot326.Sounds.Slot326RandomSlotSoundsComponent>()
                .AddComponent<Slot.Slot326.Components.Slot326FreeSpinsCounterComponent>();

            // Adds the progress-accumulator listeners at this point, so they sit between the first
            // chain and the landing, jackpot and bonus components added next.
            AddComponentProgressive();
            
            Bootstrapper
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot.Slot326.Jackpot.Slot326JackpotDataProviderComponent>()                
                .AddComponent<Shared.Slot.Components.Jackpot.PanelBased.ConfigurableProgressiveJackpotPanelComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot.Slot237.Slot237GoodFortuneComponent>()
                .AddComponent<Slot.Slot326.Components.Slot326RespinsBonusComponent>()
                .AddComponent<Slot.Slot326.Components.Slot326BonusSpinButtonToggleComponent>()
                .AddComponent<Slot.Slot326.Components.Slot326BonusPickTransitionComponent>()
                .AddComponent<Slot.Slot326.Components.Slot326BonusPickEndedTransitionComponent>();
        }

        /// <summary>
        /// Registers the progress runner, restore, bonus-ended, bonus-completed and bonus-canceled
        /// listeners together as one group.
        /// </summary>
        private void AddComponentProgressive()
        {
            Bootstrapper.AddComponent<Shared.Slot.Components.ProgressAccumulator.Listeners.ProgressRunnerComponent>()              
                .AddComponent<Shared.Slot.Components.ProgressAccumulator.Listeners.ProgressRestoreComponent>()  
                .AddComponent<Slot.Slot326.Components.Slot326ProgressiveBonusEndedComponent>()
                .AddComponent<Shared.Slot.Components.ProgressAccumulator.Listeners.ProgressBonusCompletedComponent>()
                .AddComponent<Shared.Slot.Components.ProgressAccumulator.Listeners.ProgressBonusCanceledComponent>();
        }
    }
}
