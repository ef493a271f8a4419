/*
 * Builds the Autofac dependency graph for the Slot269 game on top of the shared multi-engine
 * registrations. Load first runs the base module. It then adds the jackpot popups and the
 * state-machine behaviours, and registers respin, config, reel, feature-bet, footer, sticky,
 * chips, jackpot and animation services. It ends with the landing-animation and transition
 * helpers. Every component registration here is scoped per lifetime scope, so the services of one
 * scope that depend on the same registration share one instance. A single Slot269Config is loaded
 * per scope, and its sections are handed out as separate services by resolving that object again.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot189;
using TelmeRia.Slot.Slot.Slot214.Animations;
using TelmeRia.Slot.Slot.Slot218.Animations;
using TelmeRia.Slot.Slot.Slot253;
using TelmeRia.Slot.Slot.Slot253.Animations;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot253.StateMachine;
using TelmeRia.Slot.Slot.Slot253.Sticky;
using TelmeRia.Slot.Slot.Slot269;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.FeatureBet;
using TelmeRia.Slot.Slot.Slot269.Fortune;
using TelmeRia.Slot.Slot.Slot269.Footer;
using TelmeRia.Slot.Slot.Slot269.Jackpot;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot269.Sticky;
using TelmeRia.Slot.Slot.Slot269.SlotSwitcher;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module whose Load override is called by the container builder when the module is
    /// registered; the class keeps no state of its own besides the constant.
    /// </summary>
    public class Slot269BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// nameof yields the literal "GoodFortune", used as the source state name of both
        /// GoodFortune reference transitions in BuildTransition.
        /// </summary>
        private const string GoodFortune = nameof(GoodFortune);

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations come first, so any service the base module also registers is
            // overridden here when a single instance is resolved, since Autofac returns the last
            // registration made for a service.
            base.Load(builder);
            builder.RegisterModule<JackpotPopupCommonModule>();
            // Adds one popup module per tier name, each with the Old closing structure; the common
            // popup module above is registered before them.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.Old));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.Old));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.Old));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.Old));

            // Several behaviours are registered as IStateMachineBehavior, the last being the
            // GoodFortune behaviour further down. Resolving IEnumerable<IStateMachineBehavior>
            // yields all of them in registration order, while resolving a single one yields only
            // that last one.
            builder.RegisterType<Slot253ExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot253RespinPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269RespinLightsDataProvider>()
                .InstancePerLifetimeScope();

            // The respin controller, panel controller and lights controllers are each exposed
            // under one interface, so consumers asking for the interface share the scoped
            // instance.
            builder.RegisterType<Slot269RespinController>()
                .As<IRespinController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot253RespinPanelController>()
               .As<IRespinPanelController>()
               .InstancePerLifetimeScope();

            builder.RegisterType<Slot269RespinLightsRootController>()
             .As<IRespinLightsController>()
             .InstancePerLifetimeScope();

            builder.RegisterType<Slot269RespinLightsController>()
               .As<ISlot269RespinLightsController>()
               .InstancePerLifetimeScope();

            builder.RegisterType<Slot269RespinPopupController>()
               .As<ISlot269RespinPopupController>()
               .InstancePerLifetimeScope();

            // The interface is written with its full namespace so it binds to the game state
            // machine under Core.BaseGame.GameStateMachine, which consumers of
            // IGameStateMachine<SpinResponse> receive as the respins adapter.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            // One detector instance serves both detector interfaces within a scope, so state set
            // through one is seen through the other.
            builder.RegisterType<ReSpinsActivityEngineDetector>()
                .As<IActivityEngineDetector>()
                .As<IActivityReSpinDetector>()
                .InstancePerLifetimeScope();

            // The config is loaded on first resolution in a scope, keyed by the slot id stored at
            // that moment. The current slot id must therefore be set before anything in the scope
            // first needs Slot269Config or one of its sections below.
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot269Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // Each section registration resolves the scoped Slot269Config and returns one of its
            // properties, so resolving any section triggers the config load.
            builder.Register(c => c.Resolve<Slot269Config>().CommonConfig)
                .As<Slot269CommonConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot269Config>().EngineConfig)
               .As<ISlot269EngineConfig>()
               .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot269Config>().LandingConfig)
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot269Config>().JackpotConfig)
                .As<Slot269JackpotConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot269Config>().SwitcherConfig)
                .As<ISlotSwitcherModesEngineConfig>()
                .InstancePerLifetimeScope();

            // The chips section is exposed under two interfaces, and both return the same property
            // of the same scoped config.
            builder.Register(c => c.Resolve<Slot269Config>().ChipsConfig)
              .As<ISlot269ChipsConfig>()
               .As<ICashIconConfig>()
              .InstancePerLifetimeScope();

            // OnActivated calls PostConstruction after the instance is built and injected. Because
            // the registration is scoped, this happens once per scope.
            builder.RegisterType<Slot269SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());

            builder.RegisterType<Slot269ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269GameFieldModifier>()
                .As<IGameFieldModifier>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269ViewReelsModifier>()
                .As<IViewReelsModifier>()
                .InstancePerLifetimeScope();

            // Consumers that ask for DefaultIconModelComponent receive this multi-engine variant
            // instead.
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>()
               .As<DefaultIconModelComponent>()
               .InstancePerLifetimeScope();

            // Built by a lambda so that the constructor argument is fixed here; it is registered
            // only under its concrete type.
            builder.Register(c => new MultiEngineWithConfigDefaultReelEngineComponent(0))
                .InstancePerLifetimeScope();

            // Also lambda-built with a fixed argument, and served wherever ReelEngineComponentBase
            // is requested.
            builder.Register(c => new MultiEngineReelEngineComponent(false))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269FeatureBetComponent>()
                .InstancePerLifetimeScope();

            // One bet manager per scope is shared by all consumers of GameFeatureManager,
            // FeatureBetFeatureManager and Slot269BetManager.
            builder.RegisterType<Slot269BetManager>()
             .As<GameFeatureManager>()
             .As<FeatureBetFeatureManager>()
             .AsSelf()
             .InstancePerLifetimeScope();

            builder.RegisterType<FeatureBetMultiplierDataProvider>()
                .As<IMultiplierDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269SpinRequestor>()
                 .As<ISpinRequestor<SpinResponse>>()
                 .InstancePerLifetimeScope();

            // Select pairs each string with its index, giving PositionalParameter(0, "reel_bg_0"),
            // (1, "default"), (2, "fs") and (3, string.Empty). These fill the first four
            // constructor parameters by position, so reordering the array changes which parameter
            // gets which value.
            builder.RegisterType<CustomBackgroundComponent>()
                .WithParameters(new[] { "reel_bg_0"
                    , "default"
                    , "fs"
                    , string.Empty}.Select((i, index) => new PositionalParameter(index, i)))
                .InstancePerLifetimeScope();

            // The same footer instance acts as the FooterComponent and as the ITotalWinController.
            builder.RegisterType<Slot269FooterComponent>()
                .As<FooterComponent>()
                .As<ITotalWinController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot253EventSender>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269RespinWinStorageController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269WinUpdater>()
                .As<ISlot253WinUpdater>()
                .InstancePerLifetimeScope();

            // Registered as ISlotSwitcher and as itself, so code asking for either gets the same
            // scoped switcher.
            builder.RegisterType<Slot269SlotSwitcherComponent>()
                .As<ISlotSwitcher>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269GoodFortuneController>()
                .As<ISlot269GoodFortuneController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269GoodFortuneDataProvider>()
                .As<ISlot269GoodFortuneDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269GoodFortuneStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269StickyIconsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269StickyIconsUiControl>()
              .As<ISlot269StickyUiControl>()
              .InstancePerLifetimeScope();

            // One sticky controller instance serves both the sticky-icons role and the fireworks
            // role.
            builder.RegisterType<Slot269StickyIconsController>()
                .As<IStickyIconsController>()
                .As<ISlot269FireworksController>()
                .InstancePerLifetimeScope();

            // The chips provider is resolvable by interface and by concrete type, and both give
            // the same scoped instance.
            builder.RegisterType<Slot269ChipsValuesProvider>()
                .As<IChipsValuesProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<FireworkPositionsCalculator>()
                .As<IFireworkPositionsCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269IconsController>()
               .As<ICashIconsController>()
               .InstancePerLifetimeScope();

            builder.RegisterType<Slot269CashIconsComponent>()
              .InstancePerLifetimeScope();

            builder.RegisterType<RespinsAutoSpinAnimationComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            // ILineAnimator is written with its full namespace so the Slot214 interface is the one
            // bound; the same instance also serves as the FreeSpinAnimationComponent.
            builder.RegisterType<Slot253RespinFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .As<TelmeRia.Slot.Slot.Slot214.Animations.ILineAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot218RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .As<ISlotActionProvider>()
                .InstancePerLifetimeScope();

            // IList<ILandingAnimator> is filled by Autofac with every ILandingAnimator
            // registration in the container. This includes the two conditional animators from
            // BuildLandingAnimation, which are registered later in Load but before the container
            // is built. Resolving the engine config here also triggers the Slot269Config load.
            builder.Register(c => new Slot189ScatterAnimationComponent(
                c.Resolve<IList<ILandingAnimator>>(),
                c.Resolve<ISlot269EngineConfig>().RegularEngineIndex))
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269JackpotComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269MultiJackpotWinController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot253LastJackpotWonProvider>()
                .As<ILastJackpotWonProvider>()
                .InstancePerLifetimeScope();

            // A single jackpot data provider serves the data interface, the multi-win interface
            // and its concrete type.
            builder.RegisterType<Slot269JackpotDataProvider>()
                .As<IJackpotDataProvider>()
                .As<ISlot269JackpotMultiWinProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotPanel<Slot253JackpotPanelItem>>()
                .As<IJackpotPanel<Slot253JackpotPanelItem>>()
                .InstancePerLifetimeScope();

            // TypedParameter supplies "info_button" to the constructor parameter whose type is
            // string.
            builder.RegisterType<InfoTooltipComponent>()
                .WithParameter(TypedParameter.From("info_button"))
                .InstancePerLifetimeScope();

            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // Both helpers run after all other registrations, so their ILandingAnimator and
            // ITransitionController entries come last in any resolved collection of those
            // services.
            BuildLandingAnimation(builder);
            BuildTransition(builder);
        }

        /// <summary>
        /// Registers the composite landing animator, the landed-icon component and two conditional
        /// single-icon animators, all driven by the landing section of the config.
        /// </summary>
        private void BuildLandingAnimation(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            // The icon lists of every landing type are flattened and deduplicated. For example,
            // Wild [A, B] and ScatterPrizes [B, C] give A, B and C once each. This list is passed
            // with the fixed "anim" and "anticipation" strings.
            builder.Register(c => new LandedIconComponent(c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(), "anim", "anticipation"))
                .InstancePerLifetimeScope();

            // The first argument is fixed to false, and the icons come from the Wild entry of the
            // landing config, copied into a new array.
            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(false,
                c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Wild].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // A second animator of the same generic type, this one fed from the ScatterPrizes
            // entry, so the ILandingAnimator collection holds both.
            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(
               false, c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.ScatterPrizes].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Every transition is registered as ITransitionController. The Begin, Restore and
        /// GoodFortune controllers are also registered as themselves, so the reference controllers
        /// below can resolve those same scoped instances.
        /// </summary>
        private void BuildTransition(ContainerBuilder builder)
        {
            builder.RegisterType<Slot269ReSpinsTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269EndReSpinsTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269BeginReSpinsTransitionController>()
                .As<ITransitionController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269RestoreRespinsTransitionController>()
                .As<ITransitionController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // Wraps the scoped restore controller and attaches it to the FreeSpinRecovery to
            // RespinsRecovery transition. The restore logic therefore runs for that recovery path
            // as well as under its own registration.
            builder.Register(c => new ReferenceTransitionController(c.Resolve<Slot269RestoreRespinsTransitionController>(),
                TransitionIndex.FromType<FreeSpinRecoveryToRespinsRecovery<SpinResponse>>("FreeSpinRecovery", "RespinsRecovery")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269GoodFortuneTransition>()
                .As<ITransitionController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot269BeforeGoodFortuneTransitionController>()
               .As<ITransitionController>()
               .InstancePerLifetimeScope();

            // Reuses the scoped GoodFortune transition for the MakeRequestToStopScatter step from
            // the GoodFortune state to Stop.
            builder.Register(c => new ReferenceTransitionController(c.Resolve<Slot269GoodFortuneTransition>(),
                TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>(GoodFortune, "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Same GoodFortune instance again, this time keyed to the MakeRequestToStopFreeSpin
            // step, so both stop paths out of GoodFortune share one controller.
            builder.Register(c => new ReferenceTransitionController(c.Resolve<Slot269GoodFortuneTransition>(),
              TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>(GoodFortune, "Stop")))
              .As<ITransitionController>()
              .InstancePerLifetimeScope();
        }
    }
}
