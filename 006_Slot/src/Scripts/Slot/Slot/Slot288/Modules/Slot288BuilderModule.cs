/*
 * Registers a multi-engine slot machine's services in an Autofac container: jackpot panels,
 * feature modules, configuration objects, state-machine behaviours, transition controllers, line
 * action providers and the fallen-icon processing pipeline. Load calls base.Load first, then adds
 * its own registrations, then calls RegisterTransitionControllers and RegisterProcessors on the
 * same builder. Almost every component is scoped per lifetime scope, so all consumers in one scope
 * share one instance. Two custom configs loaded for MachineId feed most factory lambdas. Keyed and
 * named registrations (spin types, sound models, the SlotStop worker) connect each producer to the
 * consumers that ask for it.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot245.Transitions;
using TelmeRia.Slot.Slot.Slot288.Conditions;
using TelmeRia.Slot.Slot.Slot288.Config;
using TelmeRia.Slot.Slot.Slot288.Sound;
using TelmeRia.Slot.Slot.Slot288.StateMachine;
using Monosyne;
using Slots.Common;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot288.Modules
{
    /// <summary>
    /// Autofac module for machine 288. It layers its registrations on top of the multi-engine
    /// components that the base module registers.
    /// </summary>
    public class Slot288BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Service name that ties the worker registered in RegisterTransitionControllers to the
        /// three WorkerTransitionController registrations that resolve it by this name.
        /// </summary>
        private const string SlotStop = "SlotStop";

        /// <summary>
        /// Passed to both LoadCustomConfig calls, so both configs are loaded for the same machine.
        /// </summary>
        private int MachineId => 288;

        /// <summary>
        /// Registration order matters wherever a service is registered more than once. A single
        /// Resolve returns the last registration, while IEnumerable&lt;T&gt; returns all
        /// registrations in the order they were made.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first, so any service that the base module also registers is overridden here
            // for single resolution, because the later registration wins.
            base.Load(builder);
            builder.RegisterModule<JackpotPanelCommonModule>();
            // There are four panel item modules, one per named jackpot, and each reads its values
            // from runtime data.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.GrandJackpot, JackpotDataSource.RuntimeData));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MajorJackpot, JackpotDataSource.RuntimeData));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MinorJackpot, JackpotDataSource.RuntimeData));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MiniJackpot, JackpotDataSource.RuntimeData));
            builder.RegisterModule<Slot288ExpandedIconsModule>();
            builder.RegisterModule<Slot288AnticipationModule>();
            builder.RegisterModule<Slot288FreeSpinPopupModule>();
            builder.RegisterModule<Slot288FreeSpinsLogicModule>();
            builder.RegisterModule<Slot288ReSpinsLogicModule>();
            builder.RegisterModule<Slot288WheelModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterType<SlotCommon.StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCommon.RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            // Four IStateMachineBehavior registrations follow. A consumer that takes
            // IEnumerable<IStateMachineBehavior> receives all four in this order, while a plain
            // Resolve returns only the Slot288 behaviour registered last.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // GameLogic
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot288GameStateMachineBehaviour<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineAnticipatorActivatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsRecoveryEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsEndEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsStartEventSenderComponent>().InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot288CustomConfig>(MachineId))
                .AsSelf()
                .As<Slot245.Slot245Config>()
                .As<ICashIconConfig>()
                .As<MultiEngine.SlotSwitch.ISlotSwitcherModesEngineConfig>()
                .As<Slot245.FallenIcons.ISlot245FallenIconsConfig>()
                .As<Components.LandingAnimator.ILandingIconsConfig>().InstancePerLifetimeScope();

            // Two settings of the same type, AnticipationCalculatorConfig, are told apart only by
            // name. A consumer must resolve by the exact string, for example
            // "FreeSpinsAnticipationCalculatorConfig".
            builder.Register(c => c.Resolve<Slot288CustomConfig>().FreeSpinsAnticipationCalculatorConfig)
                .Named<AnticipationCalculatorConfig>("FreeSpinsAnticipationCalculatorConfig")
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot288CustomConfig>().ReSpinsAnticipationCalculatorConfig)
                .Named<AnticipationCalculatorConfig>("ReSpinsAnticipationCalculatorConfig")
                .InstancePerLifetimeScope();
            // Each lambda resolves Slot288CustomConfig first, so these sub-configs are properties
            // of the single per-scope custom config rather than separate loads.
            builder.Register(c => c.Resolve<Slot288CustomConfig>().ReelConfig)
                .As<Slot288.Config.Reel.ISlot288ReelConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot288CustomConfig>().FreeSpinsLogicConfig).AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot288CustomConfig>().RespinsLogicConfig).AsSelf()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot288CustomConfig>().Anticipation)
                .As<IAnticipationConfig>().InstancePerLifetimeScope();
            
            // There are two IConditionRegistrar registrations. An IEnumerable consumer gets both,
            // the Slot288 registrar first.
            builder.RegisterType<Slot288ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot245.Slot245ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            // These helpers add more registrations to the same builder. Their entries come after
            // everything above, which decides which registration a single Resolve picks for
            // services registered more than once.
            RegisterTransitionControllers(builder);
            RegisterProcessors(builder);

            // The decorator wraps whatever ISpinRequestor<SpinResponse> resolves, so consumers
            // receive ModifiableDecoratorSpinRequestor with MultiEngineSpinRequestor inside it,
            // not the requestor itself.
            builder.RegisterType<MultiEngineSpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            
            builder.RegisterType<Slot288ResponseModifier>().As<IResponseModifier<SpinResponse>>().InstancePerLifetimeScope();
            
            // One controller instance per scope serves both interfaces. The end and recovery
            // transition controllers resolve the two interfaces separately, yet they receive the
            // same object.
            builder.RegisterType<Slot245.Slot245EventReSpinsPopupController>().As<IReSpinsPopupController>()
                .As<IReSpinsRecoveryController>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot245.Slot245Config>(MachineId))
                .AsSelf()
                .As<ICashIconConfig>()
                .As<MultiEngine.SlotSwitch.ISlotSwitcherModesEngineConfig>()
                .As<Slot245.FallenIcons.ISlot245FallenIconsConfig>()
                .As<Components.LandingAnimator.ILandingIconsConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot245.SlotSwitcher.Slot245SlotSwitcherController>()
                .As<MultiEngine.SlotSwitch.ISlotSwitcherController>().InstancePerLifetimeScope();

            // Registered as itself and as ICashIconsController<CashIconItem>, with a per-scope
            // lifetime, so both service types resolve to one shared instance within a scope.
            builder.Register(c => new Slot178.Slot178IconsValueProvider(19)).AsSelf()
                .As<ICashIconsController<CashIconItem>>()
                .InstancePerLifetimeScope();
            // The component receives the same provider instance that is exposed as
            // ICashIconsController, together with the cash icon ids from the Slot245Config that
            // resolves here.
            builder.Register(c =>
            {
                var cashIconModel = c.Resolve<Slot178.Slot178IconsValueProvider>();
                var config = c.Resolve<Slot245.Slot245Config>();
                return new CashIconsComponent<Slot178.Slot178IconsValueProvider>(
                    cashIconModel, config.CashIconIds);
            }).InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>()
                .As<EnvironmentComponents.LineRendererComponent>().InstancePerLifetimeScope();

            // OnActivated runs PostConstruction on each new instance after the constructor and
            // before it is handed to any consumer. With a per-scope lifetime this happens once per
            // scope.
            builder.RegisterType<Slot245.Slot245SlotParams>().As<SlotCommon.IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());

            builder.RegisterType<Slot137.Footer.Slot137FooterComponent<Slot245.Footer.Slot245Footer>>()
                .As<Footer.FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot245.Slot245ReSpinCollapsingWinAmountComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            builder.Register(c =>
            {
                var config = c.Resolve<Slot245.Slot245Config>();
                return new Slot218.Slot218MultiEngineIconEnumeratorComponent(
                    new global::TelmeRia.Range(2, 12),
                    config.EmptyIconId,
                    config.RegularEngineIndex
                );
            }).As<SlotCommon.IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>()
                .As<EnvironmentComponents.DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineWithConfigDefaultReelEngineComponent(0))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot288FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FreeSpinsBackgroundChangeOnEnteringComponent>()
                .InstancePerLifetimeScope();
            // The background component receives the non-generic IGameStateMachine together with
            // four fixed name strings, in the order shown.
            builder.Register(c => new Slot288CustomBackgroundComponent(c.Resolve<IGameStateMachine>(),
                "bg_top", "bg_0", "bg_1", "bg_2")).As<Components.CustomBackgroundComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot245.Slot245RespinCounverNameConvention>()
                .As<Slot137.Respins.ISlot137RespinCounterNameConvention>().InstancePerLifetimeScope();
            // WithParameter with a string matches the constructor parameter by its name. Renaming
            // updateDelay in the constructor would stop this value from being supplied.
            builder.RegisterType<Slot245.Slot245RespinCounterPanelComponent>()
                .WithParameter("updateDelay", 500)
                .InstancePerLifetimeScope();
            // new List<int>(...) copies the constant id collection and the initializer then
            // appends 1. The shared constant is left unchanged. For example, constants {a, b} give
            // the list {a, b, 1}. The second argument is an empty array.
            builder.Register(c =>
                new MultiEngineStickyIconsDrawOrderComponent(
                    new List<int>(Slot218.Slot218Constants.AllEggsIconIds) { 1 },
                    Array.Empty<int>())).InstancePerLifetimeScope();
            builder.RegisterType<Slot137.Respins.Slot137RespinSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot124.Slot124IconOperationsComponent>().As<Slot124.IIconOperationsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.Slot245ActionsHelper>().As<Slot124.ISlotActionsHelper>()
                .InstancePerLifetimeScope();
            // The per-scope instance is exposed both as itself and as
            // ISlot245JackpotMultiplierDataProvider, so the fallen icons controller shares it with
            // any direct consumer.
            builder.RegisterType<Slot245.Slot245JackpotMultiplierDataProviderComponent>().AsSelf()
                .InstancePerLifetimeScope()
                .As<Slot245.ISlot245JackpotMultiplierDataProvider>();
            builder.RegisterType<Slot288SoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Components.SlotCenteringComponentLayout>().As<Components.SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            // SelectMany flattens the ids from every landing icon type into one list, keeping
            // duplicates. The config comes from the last ILandingIconsConfig registration.
            builder.Register(c => new Components.LandingAnimator.LandedIconComponent(
                c.Resolve<Components.LandingAnimator.ILandingIconsConfig>().LandingIcons
                    .SelectMany(i => i.Value).ToList(),
                "anim", new[] { "highlight", "anticipation" }))
                .InstancePerLifetimeScope();
            // Two ILandingAnimator registrations follow: one for the Default landing icons and one
            // for the Custom landing icons. An IEnumerable<ILandingAnimator> consumer receives
            // both in this order, while a single Resolve returns the parametric one.
            builder.Register(c => new Components.LandingAnimator.BaseLandingAnimationComponent<Components.LandingAnimator
                    .ConditionalLandingAnimator>(
                    c.Resolve<Slot245.Slot245Config>().RegularEngineIndex.GetArray(), false,
                    c.Resolve<Components.LandingAnimator.ILandingIconsConfig>().LandingIcons[Components.LandingAnimator.LandingIconType.Default]
                        .ToArray()))
                .As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c =>
                    new Components.LandingAnimator.ParametricLandingAnimationComponent<Components.LandingAnimator
                        .ParametricLandingAnimator>(new[] { 0 },
                        false, 3, new[] { 1, 1, 1, 1, 1 },
                        c.Resolve<Components.LandingAnimator.ILandingIconsConfig>().LandingIcons[Components.LandingAnimator.LandingIconType.Custom].ToArray()))
                .As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Components.LandingAnimator.CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            // Every dependency is resolved explicitly in constructor order. The last argument is
            // the empty icon id from the resolved Slot245Config.
            builder.Register(c => new Slot245.FallenIcons.Slot245FallenIconsController(
                    c.Resolve<IIconMovementController>(),
                    c.Resolve<Slot245.FallenIcons.Slot245FallenIconsProcessor>(),
                    c.Resolve<Slot245.LockItLink.Slot245LockItLinkController>(),
                    c.Resolve<IFooterFreeSpinsTotalWinController>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<Slot245.ISlot245JackpotMultiplierDataProvider>(),
                    c.Resolve<IJackpotControlProvider>(),
                    c.Resolve<IJackpotTypeToIdMappingConfig>(),
                    c.Resolve<IJackpotPanelDataProvider>(),
                    c.Resolve<Slot245.Slot245Config>().EmptyIconId
                )).InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>()
                .WithParameter("buttonId", "info_button")
                .InstancePerLifetimeScope();
            // The movement controller gets the frame pulse, both reel engines, the scene provider
            // and the engine-mode config, plus a fixed holder name and the empty icon id. It is
            // exposed as IIconMovementController, which the fallen icons controller above
            // resolves.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot245.Slot245Config>();
                return new Slot245.Slot245ReelsAreaIconMovementController(
                    c.Resolve<IFramePulse>(),
                    c.Resolve<IReelEngine>(),
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<Scene.ISlotSceneProvider>(),
                    c.Resolve<MultiEngine.SlotSwitch.ISlotSwitcherModesEngineConfig>(),
                    "tetris_holder",
                    config.EmptyIconId
                );
            }).As<IIconMovementController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.Slot245FallenIconsFactory>().InstancePerLifetimeScope();
            builder.RegisterType<FallenIconPrizeProcessorProvider>()
                .As<IFallenIconPrizeProcessorProvider>().InstancePerLifetimeScope();
            // Three IFallenIconPrizeProcessor registrations each take the prize type for one
            // FallenIconType key (Regular, Jackpot, Null) from the fallen icons config. A single
            // Resolve returns the Null one, and IEnumerable returns all three in this order.
            builder.Register(c => new Slot245.FallenIcons.Slot245FallenIconPrizeProcessor(
                    c.Resolve<Slot245.FallenIcons.ISlot245FallenIconsConfig>()
                        .FallenIconsPrizeTypes[FallenIconType.Regular],
                    c.Resolve<IFramePulse>(),
                    c.Resolve<Footer.ISpinStopFooter>(),
                    c.Resolve<Scene.ISlotSceneProvider>(),
                    c.Resolve<IReelEngine>(),
                    c.Resolve<IFooterFreeSpinsTotalWinController>()
                )).As<IFallenIconPrizeProcessor>()
                .InstancePerLifetimeScope();
            // Unlike the regular processor, the jackpot one also needs the event aggregator, the
            // jackpot panel UI holder, the jackpot type mapping and the panel data provider.
            builder.Register(c => new Slot245.FallenIcons.Slot245FallenIconJackpotPrizeProcessor(
                    c.Resolve<Slot245.FallenIcons.ISlot245FallenIconsConfig>()
                        .FallenIconsPrizeTypes[FallenIconType.Jackpot],
                    c.Resolve<IFramePulse>(),
                    c.Resolve<Footer.ISpinStopFooter>(),
                    c.Resolve<Scene.ISlotSceneProvider>(),
                    c.Resolve<IEventAggregator>(),
                    c.Resolve<IReelEngine>(),
                    c.Resolve<IFooterFreeSpinsTotalWinController>(),
                    c.Resolve<JackpotCommonPanelUiHolder>(),
                    c.Resolve<IJackpotTypeToIdMappingConfig>(),
                    c.Resolve<IJackpotPanelDataProvider>()
                )).As<IFallenIconPrizeProcessor>()
                .InstancePerLifetimeScope();
            builder.Register(c => new NullFallenIconPrizeProcessor(
                c.Resolve<Slot245.FallenIcons.ISlot245FallenIconsConfig>()
                    .FallenIconsPrizeTypes[FallenIconType.Null])).As<IFallenIconPrizeProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.Slot245FallenIconsProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot245.LockItLink.Slot245LockItLinkController>().InstancePerLifetimeScope();
            // Built with the sound model named "FreeSpinsSounds". ResolveKeyed with a string key
            // finds a Named registration of the same name. The regular engine index comes from the
            // resolved Slot245Config.
            builder.Register(c =>
            {
                var config = c.Resolve<Slot245.Slot245Config>();
                return new Slot245.Slot245WinLinesActionProvider(
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<ILineModelProvider>(),
                    c.Resolve<IReelsLinesObject>(),
                    c.Resolve<IMultiGameConfig>(),
                    c.ResolveKeyed<IReelSoundModel>("FreeSpinsSounds"),
                    c.Resolve<IEventAggregator>(),
                    config.RegularEngineIndex
                );
            }).InstancePerLifetimeScope();
            // Registered only as SpinGameLogicComponentListener, so it is reachable only through
            // that service type.
            builder.RegisterType<SlotCommon.RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

        }

        /// <summary>
        /// Adds the respin and regular-spin transition controllers, the win-line action providers
        /// and the slot-stop worker. All controllers share the ITransitionController service, so an
        /// IEnumerable consumer sees them in this order, after any that earlier registrations
        /// added.
        /// </summary>
        private void RegisterTransitionControllers(ContainerBuilder builder)
        {
            builder.Register(c => new Slot245RespinProcessTransitionController(
                c.Resolve<Slot245.FallenIcons.Slot245FallenIconsController>(),
                c.Resolve<IStageHolder>(),
                c.ResolveKeyed<Actions.ISlotActionProvider>(SpinType.ReSpin)
            )).As<ITransitionController>().InstancePerLifetimeScope();
            // The end and recovery controllers both receive the scope's single
            // Slot245FallenIconsController and IStageHolder, so they act on the same state.
            builder.Register(c => new Slot245EndReSpinsTransitionController(
                c.Resolve<MultiEngine.SlotSwitch.ISlotSwitcherController>(),
                c.Resolve<IReSpinsPopupController>(),
                c.Resolve<Slot245.FallenIcons.Slot245FallenIconsController>(),
                c.Resolve<IStageHolder>()
            )).As<ITransitionController>().InstancePerLifetimeScope();
            builder.Register(c => new Slot245RespinsRecoveryTransitionController(
                c.Resolve<IReSpinsRecoveryController>(),
                c.Resolve<MultiEngine.SlotSwitch.ISlotSwitcherController>(),
                c.Resolve<Slot245.FallenIcons.Slot245FallenIconsController>(),
                c.Resolve<IStageHolder>()
            )).As<ITransitionController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot218.Animations.Slot218RegularSpinAnimationComponent>()
                .As<Actions.Lines.Animations.RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            // Keyed by SpinType.RegularSpin so the SlotStop worker can resolve it by that key. The
            // sound model is the one named "RegularSounds". TypedParameter.From(3000) fills the
            // constructor parameter of type int.
            builder.RegisterType<Slot288SlotStopActionProvider>().Keyed<Actions.ISlotActionProvider>(SpinType.RegularSpin)
                .InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).WithParameter(TypedParameter.From(3000));
            // Exposed as FreeSpinAnimationComponent and also as the ISlotActionProvider keyed
            // SpinType.ReSpin. Within a scope, both services return the same instance.
            builder.RegisterType<Slot218.Slot218MultiEngineRespinFreeSpinAnimationComponent>()
                .As<Actions.Lines.Animations.FreeSpinAnimationComponent>()
                .Keyed<Actions.ISlotActionProvider>(SpinType.ReSpin)
                .InstancePerLifetimeScope();
            // Three providers share ISlotActionProvider<WinLineActionType>: regular line,
            // auto-spin and scatter, in that order. ForKeyed with the string "RegularSounds"
            // resolves the same service as ForNamed, because Autofac names are string keys.
            builder.RegisterType<Slot288.Animations.Slot288RegularLineActionProvider>()
                .As<Actions.ISlotActionProvider<Actions.Lines.WinLineActionType>>().WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot261.Animations.Slot261AutoSpinLineActionProvider>()
                .As<Actions.ISlotActionProvider<Actions.Lines.WinLineActionType>>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"));
            builder.RegisterType<Slot261.Controllers.Slot261RegularSpinToIdleTransitionController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot288.Animations.Slot288ScatterLineActionProvider>()
                .As<Actions.ISlotActionProvider<Actions.Lines.WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot256.Slot256StopToScatterController>()
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            // A single per-scope worker, named SlotStop, receives the RegularSpin-keyed action
            // provider. The three controllers below resolve it by that name, so they all drive one
            // worker instance.
            builder.RegisterType<Slot288.Animations.Worker.Slot288SlotStopWorker>()
                .Named<IWorker>(SlotStop)
                .WithParameter(ResolvedParameter.ForKeyed<Actions.ISlotActionProvider>(SpinType.RegularSpin))
                .InstancePerLifetimeScope();
            // Each WorkerTransitionController gets the shared worker and a TransitionIndex built
            // from one transition type and the "MakeRequest" and "Stop" strings. The three
            // registrations differ only in that type: regular spin, scatter or free spin.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(SlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(SlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(SlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Registers each fallen-icon iteration processor as a per-scope singleton, then combines
        /// them into one composite exposed as ISlot245FallenIconsIterationProcessor.
        /// </summary>
        private void RegisterProcessors(ContainerBuilder builder)
        {
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245ShowFallenIconsPanelProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245HideFallenIconsPanelProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245SyncFallenIconsProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245ApplyWinMultiplierProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245CollectSingleFallenIconPrizeProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245LockItLinkPrizeProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245RemoveFallenIconsLineProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245PlayFallSoundProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot245.FallenIcons.IterationProcessors.Slot245MoveFallenIconsProcessor>()
                .InstancePerLifetimeScope();
            // The array fixes the order in which the processors are handed to the composite: sync,
            // show panel, apply multiplier, collect prize, hide panel, wheel, remove line, play
            // fall sound, move. This registration sets no lifetime, so Autofac creates a new
            // composite on each resolve, although the inner processors stay shared per scope.
            builder.Register(c => new Slot245.FallenIcons.IterationProcessors.Slot245FallenIconsCompositeIterationProcessor(
                new Slot245.FallenIcons.IterationProcessors.ISlot245FallenIconsIterationProcessor[]
                {
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245SyncFallenIconsProcessor>(),
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245ShowFallenIconsPanelProcessor>(),
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245ApplyWinMultiplierProcessor>(),
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245CollectSingleFallenIconPrizeProcessor>(),
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245HideFallenIconsPanelProcessor>(),
                    c.Resolve<Slot288.Wheel.Slot288WheelIterationProcessor>(),
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245RemoveFallenIconsLineProcessor>(),
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245PlayFallSoundProcessor>(),
                    c.Resolve<Slot245.FallenIcons.IterationProcessors.Slot245MoveFallenIconsProcessor>(),
                })).As<Slot245.FallenIcons.IterationProcessors.ISlot245FallenIconsIterationProcessor>();
        }
    }
}
