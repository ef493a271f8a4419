/*
 * Holds the component setups for machines 309, 30, 310, 311, 313, 315, 316, 317, 318 and 319, each
 * built on either the dynamic or the multi-engine game state machine base. Each
 * AddComponentsInternal override here runs the base registrations first and removes at least the
 * common wild activator. It then adds its own components. Where a component must sit beside
 * another, it inserts or moves it against an anchor that the base or an earlier chain in the same
 * method has already registered. The generic builders fix a shared setup while letting a derived
 * module type be supplied, and Slot316Builder only closes Slot281Builder with its own module.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.BackgroundSound;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot290.Slot;
using TelmeRia.Slot.Slot.Slot291.Jackpots;
using TelmeRia.Slot.Slot.Slot3;
using TelmeRia.Slot.Slot.Slot30.Scatter;
using TelmeRia.Slot.Slot.Slot307;
using TelmeRia.Slot.Slot.Slot307.CashIcons;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot309.CashIcons;
using TelmeRia.Slot.Slot.Slot310.AfterBonus;
using TelmeRia.Slot.Slot.Slot310.Footer;
using TelmeRia.Slot.Slot.Slot310.Jackpot;
using TelmeRia.Slot.Slot.Slot310.Map.Data;
using TelmeRia.Slot.Slot.Slot310.Map.Factory;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Switcher;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.WinBox;
using TelmeRia.Slot.Slot.Slot310.MiniMap;
using TelmeRia.Slot.Slot.Slot310.MiniMap.MiniMapButton;
using TelmeRia.Slot.Slot.Slot310.Modules;
using TelmeRia.Slot.Slot.Slot310.Sounds;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot311.Progressive.Components;
using TelmeRia.Slot.Slot.Slot311.Scatter.Icon;
using TelmeRia.Slot.Slot.Slot313;
using TelmeRia.Slot.Slot.Slot313.ExtraBonus;
using TelmeRia.Slot.Slot.Slot315.Panels;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.Modules;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot319.Modules;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// This is the shared setup for machine 309 and for any builder whose module derives from
    /// Slot309BuilderModule. Because the class is abstract, it is used only through such
    /// subclasses.
    /// </summary>
    public abstract class Slot309Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : Slot309BuilderModule, new()
    {
        protected Slot309Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The base runs first so that the removals and the ScaleComponent anchor below have
            // inherited registrations to work on.
            base.AddComponentsInternal();
            // None of the four removed types is added anywhere in this class, so they come from
            // the base and are dropped before this builder's own set goes in.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>();

            // The anchor, ScaleComponent, is not added in this method.
            // CompositeLandingAnimatorComponent is added plainly in the chain below, not inserted
            // after the landed icon as Slot313Builder does.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();

            Bootstrapper
                // adding
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<Slot283InfoTooltipComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot287FreeSpinsPanelComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<Slot261SpinProgressComponent>()
                .AddComponent<Slot261FreeSpinsProgressComponent>()
                .AddComponent<Slot261ProgressComponent>()
                .AddComponent<ResponseValidatorComponent>()
                .AddComponent<Slot309CashIconsComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot308BackgroundSoundComponent>();
        }
    }

    /// <summary>
    /// Machine 30 setup on the dynamic base. It drops the common wild activator and adds a scatter
    /// game component and a scatter-aware background sound component, with no inserts or moves.
    /// </summary>
    public class Slot30Builder : DynamicGameStateMachineIocBuilder<Slot30BuilderModule>
    {
        public Slot30Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .AddComponent<Slot30ScatterGameComponent>()
                .AddComponent<AlternativeBgSoundComponentWithScatter>();
        }
    }

    /// <summary>
    /// Machine 310 setup on the multi-engine base, adding the tile map, mini map, jackpot,
    /// after-bonus, free spins, footer enabling and bet confirmation components.
    /// </summary>
    public class Slot310Builder : MultiEngineGameStateMachineIocBuilder<Slot310BuilderModule>
    {
        public Slot310Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // These are the same four removals as in Slot309Builder, in a different order. The
            // chain then adds the default multi-engine reel engine component with the argument 0,
            // followed by the rest of the machine's set.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<Slot310AfterBonusComponent>()
                .AddComponent<Slot310BackgroundSoundComponent>()
                .AddComponent<Slot310JackpotDataProviderComponent>()
                .AddComponent<DefaultJackpotComponent>()
                .AddComponent<Slot310TileMapFactoryComponent>()
                .AddComponent<Slot310MiniMapComponent>()
                .AddComponent<Slot310SlotSwitcherInitComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot310MiniMapButtonComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<DefaultTotalWinAfterBonusComponent>()
                .AddComponent<DefaultFreeSpinsAfterBonusComponent>()
                .AddComponent<Slot310FreeSpinsAfterBonusComponent>()
                .AddComponent<Slot310FooterEnablingComponent>()
                .AddComponent<Slot310TileMapDataComponent>()
                .AddComponent<Slot310ChangeBetConfirmationComponent>()
                .AddComponent<Slot310FreeSpinsWinPanelAnimationComponent>()
                .AddComponent<Slot310FreeSpinCounterComponent>();
            // This is kept as a separate statement after the chain because its anchor,
            // Slot310BackgroundSoundComponent, is only added by that chain. The background sound
            // event handler itself is not added in this method, so it comes from the base.
            Bootstrapper.InsertAfter<DefaultSlotBackgroundSoundEventHandlerComponent, Slot310BackgroundSoundComponent>();
        }
    }

    /// <summary>
    /// Machine 311 setup on the dynamic base, combining shared popups and sounds with the Slot311
    /// fake reels, progressive indicator and sticky wild components.
    /// </summary>
    public class Slot311Builder : DynamicGameStateMachineIocBuilder<Slot311BuilderModule>
    {
        public Slot311Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // These are the same four removals as in Slot309Builder. CustomBackgroundComponent is
            // then registered twice, under the names "bg" and "background", so one type appears
            // under two separate names.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()

                .AddComponent<PaytablePopupComponent>()
                .AddNamedComponent<CustomBackgroundComponent>("bg")
                .AddNamedComponent<CustomBackgroundComponent>("background")
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<StartSlotComponent>();
            // The second statement adds the fake reels update components, the after-bonus listener
            // and progress restore. It also adds the progressive indicator lock, unlock, subscribe
            // and unsubscribe components, the progressive popup and the sticky wild and
            // substituted scatter components. None of these calls inserts or moves anything, so
            // this statement does not depend on the order of the statement above.
            Bootstrapper
                .AddComponent<Slot290JackpotTooltipComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot311FakeReelsMakeRequestUpdateComponent>()
                .AddComponent<Slot287FreeSpinsPanelComponent>()
                .AddComponent<Slot311AfterBonusDataListenerComponent>()
                .AddComponent<ProgressRestoreComponent>()
                .AddComponent<Slot311ProgressiveIndicatorLockScatterComponent>()
                .AddComponent<Slot311ProgressiveIndicatorLockFreeSpinRecoveryComponent>()
                .AddComponent<Slot311ProgressiveIndicatorUnlockEndFreeSpinsComponent>()
                .AddComponent<Slot311ProgressiveIndicatorUnsubscribeOnSpinComponent>()
                .AddComponent<Slot311ProgressiveIndicatorSubscribeIdleComponent>()
                .AddComponent<Slot311ProgressiveIndicatorSubscribeAfterAutoSpinsComponent>()
                .AddComponent<Slot311ProgressivePopupComponent>()
                .AddComponent<Slot311UpdateStickyWildsComponent>()
                .AddComponent<Slot311RemoveStickyWildsComponent>()
                .AddComponent<Slot311RemoveSubstitutedScatterIconsComponent>();
        }
    }

    /// <summary>
    /// Machine 313 setup on the multi-engine base, adding start popup, fortune, win, sound and
    /// bonus-ended components plus a group of progress components.
    /// </summary>
    public class Slot313Builder : MultiEngineGameStateMachineIocBuilder<Slot313BuilderModule>
    {
        public Slot313Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Only the common wild activator and the start bonus component are removed here.
            // Unlike Slot309Builder, the popup event sender and the anticipators activator are
            // left from the base.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .AddComponent<Slot307StartSlotPopupComponent>()
                .AddComponent<Slot237GoodFortuneComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<Slot313SoundComponent>()
                .AddComponent<Slot313BonusEndedComponent>();

            // The progress group is added between the main chain and the landing inserts. In those
            // inserts, the second call anchors on the landed icon that the first call places after
            // ScaleComponent, so the two calls must stay in this order.
            AddComponentProgressive();
            Bootstrapper
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
        }

        /// <summary>
        /// Adds the progress runner, restore, bonus completed and bonus canceled components as one
        /// group. Being private, it is called only from AddComponentsInternal above.
        /// </summary>
        private void AddComponentProgressive()
        {
            Bootstrapper.AddComponent<ProgressRunnerComponent>()
                .AddComponent<ProgressRestoreComponent>()
                .AddComponent<ProgressBonusCompletedComponent>()
                .AddComponent<ProgressBonusCanceledComponent>();
        }
    }

    /// <summary>
    /// Closes the generic Slot315 builder with Slot315BuilderModule and adds nothing itself.
    /// </summary>
    public class Slot315Builder : Slot315Builder<Slot315BuilderModule>
    {
        public Slot315Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// The generic form lets a builder whose module derives from Slot315BuilderModule reuse this
    /// exact component set.
    /// </summary>
    public class Slot315Builder<T> : MultiEngineGameStateMachineIocBuilder<T>
        where T : Slot315BuilderModule, new()
    {
        public Slot315Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Only the common wild activator is removed, as in Slot30Builder, while most builders
            // in this file remove more. The chain adds the free spins and multiplier panels, a
            // multi-engine draw order component, sounds, the paytable and out of coins.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .AddComponent<Slot315FreeSpinsPanelComponent>()
                .AddComponent<Slot315MultiplierPanelComponent>()
                .AddComponent<UpperOrderedMultiEngineIconsDrawOrderComponent>()
                .AddComponent<Slot308BackgroundSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<OutOfCoinsComponent>();
        }
    }

    /// <summary>
    /// All of this builder's setup comes from Slot281Builder; it supplies only its own module type.
    /// </summary>
    public class Slot316Builder : Slot281Builder<Slot316BuilderModule>
    {
        public Slot316Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// Closes the abstract generic Slot317 builder with Slot317BuilderModule. Machine 317 is built
    /// through this class or through another subclass with a derived module.
    /// </summary>
    public class Slot317Builder : Slot317Builder<Slot317BuilderModule>
    {
        public Slot317Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public abstract class Slot317Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : Slot317BuilderModule, new()
    {
        public Slot317Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // After three removals, the jackpot helpers are chained onto the same bootstrapper
            // call. The last helper takes the string "Slot317MegaJackpot" as given.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()

                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot317MegaJackpot");
            // This is the only builder in this file that adds the state machine state and
            // transition components explicitly. Like Slot309Builder, it adds
            // CompositeLandingAnimatorComponent plainly, without an anchor.
            Bootstrapper
                .AddComponent<StateMachineStateComponent>()
                .AddComponent<TransitionComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<Slot317HoldScatFeatureComponent>()
                .AddComponent<CashIconsComponent>()
                .AddComponent<TelmeRia.Slot.Slot.Slot317.Slot317InfoTooltipComponent>()
                .AddComponent<StartSlotPopupComponentNew>()
                .AddComponent<Slot137RespinCounterPanelComponent>()
                .AddComponent<Slot317StickyIconRendererComponent>()
                .AddComponent<ConditionalRandomSlotSoundComponent>();
        }
    }

    /// <summary>
    /// Machine 318 setup on the dynamic base, built mostly from Slot307 start popup, feature bet,
    /// jackpot, cash icon, win and spin sound components.
    /// </summary>
    public class Slot318Builder : DynamicGameStateMachineIocBuilder<Slot318BuilderModule>
    {
        public Slot318Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot307StartSlotPopupComponent>()
                .AddComponent<Slot307FeatureBetComponent>()
                .AddComponent<Slot307JackpotTooltipComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot307CashIconsComponent>()
                .AddComponent<Slot307JackpotComponent>()
                .AddComponent<Slot307TotalWinAnimationComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<Slot307SpinsSoundComponent>()
                .AddComponent<OutOfCoinsComponent>();
            // The default jackpot components are added in a separate call after the chain, whereas
            // Slot317Builder adds them inside its removal chain.
            Bootstrapper.AddDefaultJackpotComponents();
        }
    }

    /// <summary>
    /// Machine 319 setup on the dynamic base, mixing Slot221 nudging, cash icon and feature bet
    /// components with the Slot291 jackpot components and shared after-bonus and sound components.
    /// </summary>
    public class Slot319Builder : DynamicGameStateMachineIocBuilder<Slot319BuilderModule>
    {
        public Slot319Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .AddComponent<Slot221NudgingComponent>()
                .AddComponent<Slot221CashIconComponent>()
                .AddComponent<Slot291JackpotDataProvider>()
                .AddComponent<Slot291JackpotComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<DefaultTotalWinAfterBonusComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot221FeatureBetComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<DefaultFreeSpinsAfterBonusComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>();
            // This method adds neither of these two components, so both come from the base
            // registrations.
            Bootstrapper.MoveBefore<FreeSpinAnimationComponent, ScatterAnimationComponent>();
            // This move has to follow the add chain, because both the moved sound component and
            // its anchor, Slot291JackpotComponent, are added there.
            Bootstrapper.MoveAfter<AlternativeFreeSpinsBgSoundComponent,Slot291JackpotComponent>();
        }
    }
}
