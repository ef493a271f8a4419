/*
 * Configures the Autofac container for the Slot310 machine on top of the shared multi-engine
 * module. Load first runs the base registrations and then adds Slot310 components, controllers,
 * state-machine behaviours, spin-request decorators, configs and jackpot services, mostly one
 * instance per lifetime scope. Several services are registered under a base type or interface so
 * that the Slot310 version is the one resolved for it. Configs come from one Slot310Config loaded
 * per scope, and the sections handed out are taken from that same object. Tile-map consumers pick
 * their data provider by a name from the nested Providers constants.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Components.BackgroundSound;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot310.AfterBonus;
using TelmeRia.Slot.Slot.Slot310.AnimationComponents;
using TelmeRia.Slot.Slot.Slot310.Conditions;
using TelmeRia.Slot.Slot.Slot310.Configs;
using TelmeRia.Slot.Slot.Slot310.Data;
using TelmeRia.Slot.Slot.Slot310.Desync;
using TelmeRia.Slot.Slot.Slot310.Engine;
using TelmeRia.Slot.Slot.Slot310.Footer;
using TelmeRia.Slot.Slot.Slot310.Jackpot;
using TelmeRia.Slot.Slot.Slot310.Map.HighLight;
using TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow.SavedOptions;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Garbage;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Response;
using TelmeRia.Slot.Slot.Slot310.Sound;
using TelmeRia.Slot.Slot.Slot310.Sounds;
using TelmeRia.Slot.Slot.Slot310.Stm;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;


namespace TelmeRia.Slot.Slot.Slot310.Modules
{
    public class Slot310BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Autofac calls this once while the container is built; every registration below is scoped
        /// with InstancePerLifetimeScope unless registered as a module or decorator.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations run first; for a single resolve Autofac returns the last
            // registration of a service, so the Slot310 types registered below win over any
            // default the base adds for the same service.
            base.Load(builder);
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();
            builder.RegisterModule<ModifiableProvidersRegistrarModule>();
            builder.RegisterModule<DefaultBonusGameTypeModifierModule>();
            // Only the Slot310 provider is handed out when a single ISlotBonusGameTypeProvider is
            // resolved.
            builder.RegisterType<Slot310BonusGameTypeProvider>().As<ISlotBonusGameTypeProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310AfterBonusComponent>().InstancePerLifetimeScope();
            // The constructor's ITileMapDataProvider is taken from the registration named
            // WithNotWalkingTiles rather than the default one; the same pattern is used for the
            // condition registrar and the move controller below.
            builder.RegisterType<Slot310DesyncController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Providers.WithNotWalkingTiles));
            builder.RegisterType<Slot310BackgroundSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultSlotBackgroundSoundEventHandlerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotControllerFactory<DefaultSlotBackgroundSoundController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            // Exposed both as the interface and as its concrete type, so both lookups within a
            // scope share one instance.
            builder.RegisterType<DefaultSlotBackgroundSoundController>().As<IBackgroundSoundController>().As<DefaultSlotBackgroundSoundController>().InstancePerLifetimeScope();
            // Supplies the string constructor argument "_0" by type.
            builder.RegisterType<SpinSoundModelsComponent>().WithParameter(TypedParameter.From<string>("_0")).InstancePerLifetimeScope();
            builder.RegisterType<DefaultFreeSpinsAfterBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310FreeSpinsAfterBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultTotalWinAfterBonusComponent>().InstancePerLifetimeScope();
            // Both behaviours are registered as IStateMachineBehavior, so a consumer asking for
            // IEnumerable<IStateMachineBehavior> receives both, in registration order.
            builder.RegisterType<Slot310WalkingStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ScatterResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310ConditionRegistrar>()
                .As<IConditionRegistrar>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Providers.WithNotWalkingTiles));
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<Slot310TileMapModule>();
            builder.RegisterModule<Slot310FreeSpinsModule>();
            builder.RegisterModule<Slot310ChangeBetConfirmationModule>();
            // Each SlotControllerFactory below is another ISlotControllerFactory entry; the
            // controller it names is also registered on its own further down so it can be resolved
            // within the scope.
            builder.RegisterType<Slot310AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<SlotControllerFactory<Slot310IconHighlightController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<SlotControllerFactory<Slot310PrizeEffectController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<SlotControllerFactory<Slot310PrizeTextEffectController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<SlotControllerFactory<Slot310JohnPetController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<SlotControllerFactory<Slot310MermaidController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<SlotControllerFactory<Slot310MapSoundController>>().As<ISlotControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310JohnPetController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MermaidController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310IconHighlightController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310PrizeEffectController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310PrizeTextEffectController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MapSoundController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MoveVoController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ITileMapDataProvider>(Providers.WithNotWalkingTiles));
            // Requests for SlotCenteringComponent receive the layout subclass.
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCoinsController>().As<ISlotCoinsController>().InstancePerLifetimeScope();
            // Anyone resolving ISlotCoinsController gets SlotCoinsControllerWithSlotEvent wrapping
            // the SlotCoinsController instance.
            builder.RegisterDecorator<SlotCoinsControllerWithSlotEvent, ISlotCoinsController>();
            // These lines swap the base animation components for Slot310 subclasses when resolved
            // by the base type.
            builder.RegisterType<Slot310MultiEngineRegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MultiEngineScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310MultiEngineFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // The reel engine's bool constructor parameter is fixed to true by type.
            builder.RegisterType<Slot310ReelEngineComponent>().As<ReelEngineComponentBase>()
                .WithParameter(TypedParameter.From(true)).InstancePerLifetimeScope();
            // Registered as an IResponseModifier for spin responses; it rewrites the dynamic icons
            // of each response it is given.
            builder.RegisterType<Slot310FreeSpinNudgingIconsReplaceResponseModifier>()
                .As<IResponseModifier<SpinResponse>>().InstancePerLifetimeScope();
            // Autofac applies decorators in the order they are registered, so the resolved
            // ISpinRequestor is MultiEngineDecoratorSpinRequestor wrapping
            // ModifiableDecoratorSpinRequestor wrapping SpinRequestor; changing the order changes
            // which wrapper sees a request first.
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310FooterEnablingComponent>().InstancePerLifetimeScope();
            // Built by hand because the constructor ends with a params array of sound names, which
            // are passed as "reels_spin_1" and "reels_spin_2" here.
            builder.Register<Slot310FreeSpinsBgSoundComponent>(c => new Slot310FreeSpinsBgSoundComponent(c.Resolve<Slot310FreeSpinsConfig>(),
                    c.Resolve<SlotStateListenerComponent>(), "reels_spin_1", "reels_spin_2"))
                .As<AlternativeFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot310FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithGameStateMachine<Slot310FooterWithChangeBetRequest>>().As<FooterComponent>().InstancePerLifetimeScope();
            // Config and jackpot registrations come last, so they also override anything
            // registered earlier for the same service.
            RegisterConfigs(builder);
            RegisterJackpots(builder);
        }

        /// <summary>
        /// One Slot310Config is loaded per scope for the current slot id; the Regular, Switcher and
        /// FreeSpins registrations project sections from that instance, so they never trigger a
        /// second load.
        /// </summary>
        private void RegisterConfigs(ContainerBuilder builder)
        {
            builder.RegisterType<Slot310SlotParams>().InstancePerLifetimeScope();
            // IGraphicsSlotParams is served through Factory.PostConstructionFactory.Create around
            // the resolution of the scoped Slot310SlotParams.
            builder.Register(c =>
                    Factory.PostConstructionFactory.Create(()
                        => c.Resolve<Slot310SlotParams>()))
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // The config manager is asked for Slot310Config using whatever slot id
            // ICurrentSlotIdStorage holds at the moment this scope first resolves it.
            builder.Register(c => c.Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot310Config>(
                        c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot310Config>().Regular).As<ISlot310RegularConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot310Config>().Switcher).As<IDefaultSwitcherConfig>()
                .InstancePerLifetimeScope();
            // No As<> is given, so this section is registered under the declared type of the
            // FreeSpins property.
            builder.Register(c => c.Resolve<Slot310Config>().FreeSpins)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The jackpot data provider is exposed both as IJackpotDataProvider and as itself, so both
        /// lookups share one scoped instance.
        /// </summary>
        private void RegisterJackpots(ContainerBuilder builder)
        {
            builder.RegisterType<Slot310JackpotDataProviderComponent>().As<IJackpotDataProvider>().AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<DefaultJackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>().As<IJackpotPanel<DefaultJackpotPanelItem>>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Names passed to ResolvedParameter.ForNamed; each string must match the name under which
        /// an ITileMapDataProvider is registered, or that parameter cannot be supplied from it.
        /// </summary>
        private static class Providers
        {
            public const string WithWalkingTiles = "WithWalkingTiles";
            public const string WithNotWalkingTiles = "WithNotWalkingTiles";
        }
    }
}
