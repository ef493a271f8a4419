/*
 * Sets up the dependency-injection container for one multi-engine slot game. It first loads the
 * shared multi-engine registrations, then adds popup, progressive and bonus submodules, and then
 * registers this game's state-machine behaviors, respin workers, transition controllers,
 * config-derived services, UI components and jackpot panel. Every registration here is
 * InstancePerLifetimeScope, so within one scope each component is created once and shared by
 * everything that depends on it. The custom config is loaded once per scope, and its sections are
 * exposed as separate services that many later lambdas resolve. Respin start and stop are each
 * built as a chain: a named action provider feeds a named worker, and a WorkerTransitionController
 * runs that worker on a specific state transition.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot125.Animations;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot273.Animations;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot313.Config;
using TelmeRia.Slot.Slot.Slot313.FreeSpin;
using TelmeRia.Slot.Slot.Slot320.Respins;
using TelmeRia.Slot.Slot.Slot326.Chips;
using TelmeRia.Slot.Slot.Slot326.Components;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.FakeReels;
using TelmeRia.Slot.Slot.Slot326.Footer;
using TelmeRia.Slot.Slot.Slot326.IconEnumerator;
using TelmeRia.Slot.Slot.Slot326.Jackpot;
using TelmeRia.Slot.Slot.Slot326.Progressive;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Respin.Animations;
using TelmeRia.Slot.Slot.Slot326.ResponseProviders;
using TelmeRia.Slot.Slot.Slot326.Sounds;
using TelmeRia.Slot.Slot.Slot326.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot326.StateMachine;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Slot.Slot.Slot326.Transitions;
using TelmeRia.Slot.Slot.Slot333.Respins;
using TelmeRia.Slot.SlotCommon;
using SlotGameStates = TelmeRia.Core.BaseGame.GameStateMachine.GameStates;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Extends the multi-engine builder module, so the base registrations are added before the ones
    /// in Load; where both register the same service, Autofac returns the later registration from
    /// here for a single resolve, while a collection resolve returns all of them.
    /// </summary>
    public class Slot326BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Registration keys for the respin start and stop chains; nameof turns each into its own
        /// identifier string, and the provider, worker and transition controller of a chain must
        /// use the same key for the named lookups to connect.
        /// </summary>
        private const string ReSpinsStart = nameof(ReSpinsStart);
        private const string ReSpinsStop = nameof(ReSpinsStop);

        protected override void Load(ContainerBuilder builder)
        {
            // Must run before the registrations below so that, for any service also registered by
            // the base module, the registration from this method comes last and wins single
            // resolves.
            base.Load(builder);

            // Submodules are loaded into the same builder, so their components share the lifetime
            // scopes used by the registrations in this method.
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            builder.RegisterModule<Slot326ProgressiveModule>();
            // Closed over SpinResponse, the response type that the generic behaviors and
            // transitions in this module are also closed over.
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();

            // The worker argument is looked up by name when the controller is activated, so
            // resolving fails if no IWorker is registered under that name; the TypedParameter
            // fills the controller's string constructor argument with the NextBonus state name.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IWorker>("Bonus_ExternalBonus_ProcessNextFeatureMessage"))
                .WithParameter(new TypedParameter(typeof(string), Slot326GameStateMachineStates.NextBonus))
                .InstancePerLifetimeScope();

            // Each behavior is an extra IStateMachineBehavior registration rather than a
            // replacement; a consumer of IEnumerable<IStateMachineBehavior> receives all of them
            // in registration order.
            builder
                .RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot326StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<ExtraWinBeforeBonusStateMachineBehaviour<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Fake reels come from the game-specific provider, while the controller and reel
            // preparer are shared implementations that consume it through the interfaces.
            builder.RegisterType<Slot326FakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineFakeReelsController>()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<DefaultConfigReelsPreparer>()
                .As<IConfigReelsPreparer>()
                .InstancePerLifetimeScope();

            // Registered only as its concrete type, so consumers must ask for
            // Slot326ReSpinPanelComponent itself.
            builder.RegisterType<Slot326ReSpinPanelComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326ReSpinController>()
                .As<IRespinController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326ReSpinPanelController>()
                .As<ISlot326ReSpinPanelController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326ReSpinPopupController>()
                .As<ISlot326ReSpinPopupController>()
                .InstancePerLifetimeScope();

            // Exposed under two interfaces; with per-scope lifetime, both resolve to the same
            // detector instance inside a scope.
            builder.RegisterType<ReSpinsActivityEngineDetector>()
                .As<IActivityEngineDetector>()
                .As<IActivityReSpinDetector>()
                .InstancePerLifetimeScope();

            // Start of the respin-start chain: the provider is reachable only by the ReSpinsStart
            // name and receives the reel sound model registered under "FreeSpinsSounds".
            builder.RegisterType<Slot326ReSpinsSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ReSpinsStart)
                .WithParameter(
                    ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            // The same worker type is registered again below under ReSpinsStop; named
            // registrations are separate components, so each name yields its own worker wired to
            // its own provider.
            builder.RegisterType<Slot320RunActionWorker>()
                .Named<IWorker>(ReSpinsStart)
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlotActionProvider>(ReSpinsStart))
                .InstancePerLifetimeScope();

            // Runs the ReSpinsStart worker on the Respins to MakeRequest transition; the index is
            // built from the RespinsToMakeRequest transition type plus the two state names.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ReSpinsStart))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<RespinsToMakeRequest>(
                        nameof(SlotGameStates.Respins),
                        nameof(SlotGameStates.MakeRequest))))
                .InstancePerLifetimeScope();

            // Start of the respin-stop chain, built the same way as the start chain but under the
            // ReSpinsStop key.
            builder.RegisterType<Slot326ReSpinsSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ReSpinsStop)
                .WithParameter(
                    ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot320RunActionWorker>()
                .Named<IWorker>(ReSpinsStop)
                .WithParameter(
                    ResolvedParameter.ForNamed<ISlotActionProvider>(ReSpinsStop))
                .InstancePerLifetimeScope();

            // Both stop controllers use the same MakeRequest to Stop state pair and differ only in
            // transition type, stop or end respins; they resolve the same named worker, which is
            // one shared instance within a scope.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ReSpinsStop))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>(
                        nameof(SlotGameStates.MakeRequest),
                        nameof(SlotGameStates.Stop))))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(ReSpinsStop))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>(
                        nameof(SlotGameStates.MakeRequest),
                        nameof(SlotGameStates.Stop))))
                .InstancePerLifetimeScope();

            // Start popup data comes from the provider reused from another slot, exposed through
            // the common interface.
            builder.RegisterType<Slot313StartFreeSpinsPopupDataProvider>()
                .As<IStartFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326FreeSpinsCounterComponent>()
                .InstancePerLifetimeScope();

            // The config is loaded lazily on the first resolve in a scope, using the slot id
            // stored at that moment, and is then cached for the scope; if the stored id changes
            // later, the scope keeps the config it already loaded.
            builder.Register(c =>
                    c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot326Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // Register with a lambda exposes the result under the lambda's declared return type,
            // here the Slot property's type.
            builder.Register(c => c.Resolve<Slot326Config>().Slot)
                .InstancePerLifetimeScope();
            // OnActivated calls PostConstruction after the constructor and any injection, and with
            // per-scope lifetime this happens once per scope.
            builder.RegisterType<Slot326SlotParams>()
                .As<IGraphicsSlotParams>()
                .OnActivated(h => h.Instance.PostConstruction())
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326IconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            // The named parameter binds by constructor argument name, so the constructor must have
            // an argument called buttonId for the value to reach it.
            builder.RegisterType<InfoTooltipComponent>()
                .WithParameter("buttonId", "info_button")
                .InstancePerLifetimeScope();
            // TypedParameter.From(true) is matched by type and fills the constructor's bool
            // argument.
            builder.RegisterType<MultiEngineReelEngineComponent>()
                .As<ReelEngineComponentBase>()
                .WithParameter(TypedParameter.From(true))
                .InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326TotalWinAnimationComponent>()
                .As<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326FooterEventSenderComponent>()
                .As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326ClearRespinsIconsController>()
                .As<ISlot326ClearRespinsIconsController>()
                .InstancePerLifetimeScope();
            // Registered both as ISlotSwitcher and as itself; inside a scope both lookups return
            // the same instance.
            builder.RegisterType<Slot326SlotSwitcherComponent>()
                .As<ISlotSwitcher>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326ReSpinComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326StickyIconsControl>()
                .As<ISlot326StickyUiControl>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326StickyIconsIconsController>()
                .As<ISlot326StickyIconsController>()
                .InstancePerLifetimeScope();
            // Interface and concrete lookups share one instance per scope, so state held by the
            // provider is seen through both.
            builder.RegisterType<Slot326ChipsValueProvider>()
                .As<ISlot326ChipsValueProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326CashIconsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326CashIconsController>()
                .As<ICashIconsController<CashIconItem>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot333RespinClearIconsController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326FlyIconController>()
                .InstancePerLifetimeScope();

            // Replaces the free-spin animation with this game's respin version, fed by the
            // "FreeSpinsSounds" sound model.
            builder.RegisterType<Slot326ReSpinFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // Each config section resolves Slot326Config, so all sections in a scope come from the
            // same loaded config object.
            builder.Register(c => c.Resolve<Slot326Config>().BaseConfig)
                .As<ISlot326BaseConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot326Config>().SwitcherConfig)
                .As<ISlotSwitcherModesEngineConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot326Config>().ChipsConfig)
                .As<ISlot326ChipsConfig>()
                .InstancePerLifetimeScope();
            // The engine section is exposed under the interface that the shared engine code
            // expects.
            builder.Register(c => c.Resolve<Slot326Config>().EngineConfig)
                .As<ISlot269EngineConfig>()
                .InstancePerLifetimeScope();
            // Registered without As, so it is available only under the declared type of the
            // ReSpins property.
            builder.Register(c => c.Resolve<Slot326Config>().ReSpins)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot326Config>().LandingConfig)
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();

            // Built from the Simple entry of the landing-icon table; the strings "anim" and
            // "anticipation" are passed as animation names to the component's constructor.
            builder.Register(c => new LandedIconComponent(
                c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Simple],
                "anim",
                new[] { "anticipation" }))
                .InstancePerLifetimeScope();
            // Engine indexes come from the regular mode of the switcher config.
            // Enumerable.Repeat(1, 5).ToArray() produces {1, 1, 1, 1, 1}, and ToArray() on the
            // Simple landing icons passes a new array built from that entry.
            builder.Register(c =>
                    new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                        c.Resolve<ISlotSwitcherModesEngineConfig>().GetModeEngineIndexes(c.Resolve<ISlotSwitcherModesEngineConfig>().RegularSlotMode),
                        false,
                        3,
                        Enumerable.Repeat(1, 5).ToArray(),
                        c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Simple].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            // The priority icon ids from the base config are passed into the draw-order component
            // once, when it is created in the scope.
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<ISlot326BaseConfig>().PriorityIconIds))
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot125RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot125ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            // Built by hand so the panel root node id and the art-server mapping can come from the
            // base config. The data provider and panel it resolves are registered just below,
            // which works because lambdas run only at resolve time, after the container is built.
            builder.Register(c =>
                    new ConfigurableProgressiveJackpotPanelComponent(
                        c.Resolve<IJackpotDataProvider>(),
                        c.Resolve<IJackpotPanel<DefaultJackpotPanelItem>>(),
                        c.Resolve<ISlotSceneProvider>(),
                        c.Resolve<ISlot326BaseConfig>().JpPanelRootNodeId,
                        c.Resolve<ISlot326BaseConfig>().ArtServerJpPanelMapping))
                .InstancePerLifetimeScope();
            // Registered as itself as well, so code needing the concrete data provider receives
            // the same instance that the jackpot panel component uses.
            builder.RegisterType<Slot326JackpotDataProviderComponent>()
                .As<IJackpotDataProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>()
                .As<IJackpotPanel<DefaultJackpotPanelItem>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326ConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot307StartSlotPopupComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ResponseConverter>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot273BonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<DefaultSpinBonusResponseProviderModifier>()
                .As<ISpinResponseModifier>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326BonusGameTypeProvider>()
                .As<ISlotBonusGameTypeProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326RespinsBonusComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326BonusPickTransitionComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326BonusPickEndedTransitionComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326BonusSpinButtonToggleComponent>()
                .InstancePerLifetimeScope();
            // Every controller below adds another ITransitionController; the ones also registered
            // AsSelf can be resolved directly, as the reference controller further down does.
            builder.RegisterType<Slot326RespinTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326BeginRespinTransitionController>()
                .As<ITransitionController>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326BonusBeginRespinTransitionController>()
                .As<ITransitionController>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326EndReSpinTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326RestoreReSpinsTransitionController>()
                .As<ITransitionController>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot326StopToRespinTransitionController>()
                .As<ITransitionController>()
                .AsSelf()
                .InstancePerLifetimeScope();
            // Wraps the scope's single restore-respins controller instance, the same one also in
            // the ITransitionController collection, together with a FreeSpinRecovery to
            // RespinsRecovery index.
            builder.Register(c => new ReferenceTransitionController(
                c.Resolve<Slot326RestoreReSpinsTransitionController>(),
                TransitionIndex.FromType<FreeSpinRecoveryToRespinsRecovery<SpinResponse>>(
                    nameof(SlotGameStates.FreeSpinRecovery),
                    nameof(SlotGameStates.RespinsRecovery))))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // The good-fortune probability and minimal win multiplier are read from
            // Slot313SlotConfig when the component is built, once per scope, so later changes to
            // that config do not reach an existing instance.
            builder.Register(c => new Slot237GoodFortuneComponent(
                    c.Resolve<Slot313SlotConfig>().GoodFortuneProbability,
                    c.Resolve<Slot313SlotConfig>().GoodFortuneMinimalWinMultiplier))
                .InstancePerLifetimeScope();
        }
    }
}
