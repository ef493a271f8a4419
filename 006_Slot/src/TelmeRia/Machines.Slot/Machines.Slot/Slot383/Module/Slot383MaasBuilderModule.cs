/*
 * Configures the Autofac container for slot 383 on top of the base dynamic game-state-machine
 * module. It pulls in shared feature modules, loads the slot's main config through the config
 * manager, and registers components, providers, sounds, action providers and workers. Workers and
 * action providers are paired by Autofac name, so each worker receives the provider registered
 * under the same key. Transition and state controllers then attach those named workers to specific
 * state-machine transitions and states. Most services live once per lifetime scope, so consumers
 * in one scope that resolve the same config, response provider or reel engine share one instance.
 */
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using IAnticipationConfig = TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.TypedBet;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Scale.Animations;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot354.Anticipation;
using TelmeRia.Slot.Slot.Slot355.Features.ReelEngine;
using TelmeRia.Slot.Slot.Slot366.Features.Footer;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot383.Actions;
using TelmeRia.Slot.Slot.Slot383.Actions.Scatter;
using TelmeRia.Slot.Slot.Slot383.Api.ApiService;
using TelmeRia.Slot.Slot.Slot383.Conditions;
using TelmeRia.Slot.Slot.Slot383.Configs;
using TelmeRia.Slot.Slot.Slot383.Footer;
using TelmeRia.Slot.Slot.Slot383.FooterEventSender;
using TelmeRia.Slot.Slot.Slot383.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.GoodFortune;
using TelmeRia.Slot.Slot.Slot383.Monkey;
using TelmeRia.Slot.Slot.Slot383.Providers;
using TelmeRia.Slot.Slot.Slot383.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Providers.MysteryIcon;
using TelmeRia.Slot.Slot.Slot383.Providers.Spin;
using TelmeRia.Slot.Slot.Slot383.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot383.Scatters;
using TelmeRia.Slot.Slot.Slot383.SpinRequestor;
using TelmeRia.Slot.Slot.Slot383.Stm;
using TelmeRia.Slot.Slot.Slot383.Wheel;
using TelmeRia.Slot.Slot.Slot383.Workers;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot383.Module
{
    /// <summary>
    /// Autofac module for slot 383; its Load override layers slot-specific registrations on top of
    /// what the base module registers.
    /// </summary>
    public class Slot383MaasBuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Used as the Autofac name of both the regular-stop worker and the action provider
        /// injected into it, so renaming one use without the other leaves the worker's named
        /// parameter unresolvable.
        /// </summary>
        private const string RegularStopAnimation = "RegularStopAnimation";
        /// <summary>
        /// Names only the scatter action provider; no worker here asks for a provider under this
        /// name.
        /// </summary>
        private const string ScatterAnimation = "ScatterAnimation";
        /// <summary>
        /// Shared by the line-animation action provider and the SlotActionWorker that receives it,
        /// and the composite worker looks the worker up under this name.
        /// </summary>
        private const string LineAnimation = "LineAnimation";

        protected override void Load(ContainerBuilder builder)
        {
            // The base registrations go in first, so any service registered again below becomes
            // the default when a single instance is resolved, because Autofac returns the last
            // registration.
            base.Load(builder);

            builder.RegisterType<Slot383FreeSpinsAfterBonusComponent>().InstancePerLifetimeScope();
            // A second IStateMachineBehavior is registered further down; Autofac keeps both, and a
            // resolve of IEnumerable<IStateMachineBehavior> returns each of them.
            builder.RegisterType<Slot383BonusGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot383FreeSpinsModule>();
            builder.RegisterModule<Slot383FakeReelsModule>();

            builder.RegisterModule<JackpotPanelCommonModule>();

            builder.RegisterModule<SocialJackpotExternalBonusSlotScopeModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // Adds the social jackpot item module for Jackpot5, passing a config identifier, the
            // one-value structure type and a display label positionally to its constructor.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.Jackpot5, 
                "Slot383MegaJackpot", 
                JackpotItemStructureType.OriginalWithOneValue,
                "Koi Trio Social Jackpot"));

            builder.RegisterModule<TelmeRia.Slot.Slot.Slot383.Module.Slot383MaasModule>();
            builder.RegisterModule<Slot383WheelModule>();
            builder.RegisterModule<Slot383ExternalBonusGameModule<SpinResponse>>();
            builder.RegisterModule<Slot383FastSpinModule>();

            // The lambda builds a fresh config object the first time it is resolved in a scope;
            // the node ids are the ones the social jackpot integration code is given.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jackpot",
                PlayerNameTextNodeId = "player_name_txt"
            })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TypedBetLogicComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.OutOfcoins.OutOfCoinsComponent>().InstancePerLifetimeScope();

            // Declares a single panel under the "Default" key; JackpotElementPattern carries one
            // {0} placeholder for a composite-format argument per jackpot element.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    {
                        "Default", new JackpotPanelStructureSubConfig
                        {
                            RootJackpotPanel = "jp_panel",
                            JackpotElementPattern = "jackpot_{0}"
                        }
                    }
                }
            })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();

            // The start-popup validator is the type from the Slot277 namespace, reused here
            // unchanged as IStartSlotPopupValidator.
            builder.RegisterType<Slot277StartSlotPopupValidator>()
                .As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();

            // ExternallyOwned stops Autofac from disposing the controller, and with no lifetime
            // set each resolve creates a new instance, so whoever resolves it owns its disposal.
            builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
                .As<PaytablePopupController>()
                .ExternallyOwned();

            // Built by hand because the registrar needs the scatter icon id list read from the
            // icons config, which is not a service Autofac could inject by type.
            builder.Register(c => new Slot383ConditionRegistrar(c.Resolve<Slot383IconsConfig>().ScatterIconIds,
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IResponseProvider<Model.Slot383MaasSpinModel>>()))
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Every resolve of ISpinRequestor<SpinResponse> returns a Slot383SpinRequestor
            // wrapping the implementation registered for that service; if none is registered,
            // resolution fails.
            builder.RegisterDecorator<Slot383SpinRequestor, ISpinRequestor<SpinResponse>>();

            // These helpers only add registrations, and Autofac builds objects when they are
            // resolved, so calling them in another order does not change what gets created.
            RegisterConfiguration(builder);
            RegisterProviders(builder);
            RegisterLandingAnimators(builder);
            RegisterSounds(builder);

            builder.RegisterType<Slot383ScatterCoinController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383ScatterCoinProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383ScatterCoinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383FreeSpinsCounterComponent>().InstancePerLifetimeScope();

            // SingleInstance makes the lambda run once per container, so the reel engine it
            // resolves is cached as the IUpdatable for every scope, not just the one that first
            // asked.
            builder.Register(c => c.Resolve<IReelEngine>())
                .As<IUpdatable>()
                .SingleInstance();

            // Neither registration sets a lifetime, so each resolve creates a new component;
            // resolving a single ReelEngineComponentBase yields the later Slot355 generic one,
            // while IEnumerable yields both.
            builder.Register(_ => new ReelEngineComponent(true)).As<ReelEngineComponentBase>();
            builder.Register(_ => new ReelEngineComponent<Slot355ReelEngine>(true)).As<ReelEngineComponentBase>();
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
            // The four strings are passed positionally to the background component's constructor.
            builder.Register(c => new CustomBackgroundComponent("bg", "default", "fs", "respin")).InstancePerLifetimeScope();
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            // TypedParameter fills whichever constructor parameter is typed string with
            // "btn_info"; the other parameters are still resolved from the container.
            builder.RegisterType<InfoTooltipComponent>()
                .WithParameter(TypedParameter.From("btn_info"))
                .InstancePerLifetimeScope();
            // Consumers that ask for SlotCenteringComponent or DefaultIconModelComponent receive
            // these subclasses instead.
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RightIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // The spin, free-spin and bonus animation components each receive "lines_holder"
            // through their string parameter; the scatter animation component gets no such
            // parameter.
            builder.RegisterType<ScaleRegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .WithParameter(TypedParameter.From("lines_holder"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot383ScaleScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot383FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .WithParameter(TypedParameter.From("lines_holder"))
                .InstancePerLifetimeScope();
            builder.RegisterType<ScaleBonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .WithParameter(TypedParameter.From("lines_holder"))
                .InstancePerLifetimeScope();
            // ResolvedParameter.ForNamed makes the worker's ISlotActionProvider parameter receive
            // the provider named RegularStopAnimation rather than any other ISlotActionProvider
            // registration.
            builder.RegisterType<Slot383RegularStopWorker>()
                .Named<IWorker>(RegularStopAnimation)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(RegularStopAnimation))
                .InstancePerLifetimeScope();
            // TypedParameter supplies 800 to the controller's int constructor parameter.
            builder.RegisterType<Slot383MonkeyAnimationFlowController>()
                .WithParameter(TypedParameter.From(800))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot383FooterEventSenderComponent>().As<FooterEventSenderComponent>()
                .InstancePerLifetimeScope();
            // One registration serves both the concrete type and the interface, so within a scope
            // both resolve to the same instance.
            builder.RegisterType<DefaultSlotStopPressedProvider>().AsSelf().As<ISlotStopPressedProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<DefaultSlotFastStopComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot383MonkeyController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383ScatterThrowingAnimationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383MonkeyAnimationComponent>().InstancePerLifetimeScope();
            // Built by hand to pull Probability and WinMultiplier out of Slot367PrecogConfig; both
            // Resolve calls return the same per-scope instance, so the two values come from one
            // config object.
            builder.Register(c => new Slot383PreCogController(c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IResponseProvider<Model.Slot383MaasSpinModel>>(),
                    c.Resolve<GameFeatureManager>(),
                    c.Resolve<Slot383MonkeyController>(),
                    c.Resolve<Slot367PrecogConfig>().Probability,
                    c.Resolve<Slot367PrecogConfig>().WinMultiplier))
                .InstancePerLifetimeScope();

            // ForKeyed gives the provider's IReelSoundModel parameter the model keyed
            // "RegularSounds".
            builder.RegisterType<Slot383RegularStopActionProvider>()
                .Named<ISlotActionProvider>(RegularStopAnimation)
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            // The scatter provider receives the scatter icon ids and both the regular and
            // free-spin sound models, passed positionally in the constructor's order.
            builder.Register(c => new Slot383ScatterActionProvider(
                    "lines_holder",
                    c.Resolve<Slot383IconsConfig>().ScatterIconIds,
                    c.Resolve<ISlotStateProvider>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IReelEngine>(),
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IGameConfig>(),
                    c.ResolveKeyed<IReelSoundModel>("RegularSounds"),
                    c.ResolveKeyed<IReelSoundModel>("FreeSpinsSounds")))
                .Named<ISlotActionProvider>(ScatterAnimation)
                .InstancePerLifetimeScope();
            // The line provider takes the same two sound models plus IGraphicsSlotParams, which
            // resolves to the Slot383SlotParams instance registered in RegisterConfiguration.
            builder.Register(c => new Slot383LineActionProvider(
                    "lines_holder",
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.ResolveKeyed<IReelSoundModel>("RegularSounds"),
                    c.ResolveKeyed<IReelSoundModel>("FreeSpinsSounds"),
                    c.Resolve<ISlotStateProvider>(),
                    c.Resolve<IReelEngine>(),
                    c.Resolve<IGraphicsSlotParams>(),
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IGameConfig>()))
                .Named<ISlotActionProvider>(LineAnimation)
                .InstancePerLifetimeScope();
            // Generic SlotActionWorker, made line-specific only by the named provider it receives.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>(LineAnimation)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(LineAnimation))
                .InstancePerLifetimeScope();

            // Combines the footer worker and the line-animation worker, footer first in argument
            // order; UpdateFooterWorker is registered later in Load, which works because the
            // lambda runs only at resolve time.
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>("UpdateFooterWorker"),
                    c.ResolveNamed<IWorker>(LineAnimation)))
                .Named<IWorker>("RegularSpinToIdleWorker")
                .InstancePerLifetimeScope();

            // With no lifetime set, each resolve of this named worker creates a new instance.
            builder.RegisterType<Slot383FreeSpinRecoveryWorker>()
                .Named<IWorker>("FreeSpinRecovery");

            // Ties the regular-stop worker to the MakeRequest-to-Stop transition of a regular
            // spin. This is one of three ITransitionController registrations: resolving
            // IEnumerable returns all three, a single resolve returns only the last.
            builder.RegisterType<WorkerTransitionController>()
                    .As<ITransitionController>()
                    .WithParameter(ResolvedParameter.ForNamed<IWorker>(RegularStopAnimation))
                    .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                    .InstancePerLifetimeScope();

            // Same worker, bound to the MakeRequest-to-Stop transition of the scatter variant, so
            // both stop paths run the same regular-stop animation flow.
            builder.RegisterType<WorkerTransitionController>()
                    .As<ITransitionController>()
                    .WithParameter(ResolvedParameter.ForNamed<IWorker>(RegularStopAnimation))
                    .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                    .InstancePerLifetimeScope();

            // Runs the FreeSpinRecovery worker from a state controller; the string
            // "FreeSpinRecovery" is also handed in as the controller's typed string parameter.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinRecovery"))
                .WithParameter(TypedParameter.From("FreeSpinRecovery"))
                .InstancePerLifetimeScope();

            // Footer worker from the Slot366 namespace; its name must match the string the
            // composite worker resolves.
            builder.RegisterType<Slot366UpdateFooterWorker>()
                .Named<IWorker>("UpdateFooterWorker")
                .InstancePerLifetimeScope();

            // Replaces the default FooterComponent with the slot-specific footer.
            builder.RegisterType<Slot383FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // The RegularSpin-to-Idle transition runs the composite worker, so the footer update
            // and line animations both happen on that transition.
            builder.RegisterType<WorkerTransitionController>()
                    .As<ITransitionController>()
                    .WithParameter(ResolvedParameter.ForNamed<IWorker>("RegularSpinToIdleWorker"))
                    .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                    .InstancePerLifetimeScope();
        }

        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot383IconsConfig>().PriorityIconIds)).InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();

            builder.RegisterType<AnticipationController>()
                .As<IAnticipationController>()
                .WithParameter((p, ctx) => p.ParameterType == typeof(IList<int>),
                    (p, ctx) => ctx.Resolve<Slot383IconsConfig>()
                       .ScatterIconIds)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354AnticipatorFactory>().As<IReelAnticipatorFactory>()
                .WithParameter((p, ctx) => p.ParameterType == typeof(IList<int>),
                    (p, ctx) => ctx.Resolve<Slot383IconsConfig>().ScatterIconIds)
                .InstancePerLifetimeScope();
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            // Consumers asking for RandomSlotSoundsComponent receive the Maas variant.
            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            // The landed-icon component gets the scatter icon ids and three animation names,
            // passed positionally.
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot383IconsConfig>().ScatterIconIds, "anim", "anticipation", "transition"))
                .InstancePerLifetimeScope();
            // The parametric landing animator is built with fixed constructor arguments and the
            // regular scatter icon id from config, and is exposed as ILandingAnimator.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(
                    true, 1, new[] { 3, 3, 3, 3, 3 }, 
                    c.Resolve<Slot383IconsConfig>().RegularScatterIconId))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
        }

        private void RegisterConfiguration(ContainerBuilder builder)
        {
            // Loads the slot's main config from the config manager using the current slot id; the
            // per-scope lifetime means it is loaded once per scope and every sub-config below is
            // read from that one object.
            builder.Register(c => c
                .Resolve<ISlotConfigManager>()
                .LoadCustomConfig<Slot383MainConfig>(c.Resolve<ICurrentSlotIdStorage>()
                    .CurrentSlotId))
                .InstancePerLifetimeScope();

            // Registered as itself and as IGraphicsSlotParams, so both services share one instance
            // within a scope.
            builder.RegisterType<Slot383SlotParams>()
                .AsSelf()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Each of these registrations exposes a part of the main config as a service of that
            // part's own type, so consumers can inject the part without the whole config.
            builder.Register(c => c.Resolve<Slot383MainConfig>().Icons)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot383MainConfig>().MonkeyAnimationProbabilityConfig)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot383MainConfig>().AnticipationConfig)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot383MainConfig>().AnticipationConfig.AnticipationCalculatorConfig)
                .InstancePerLifetimeScope();
            // The anticipation configuration is exposed under the IAnticipationConfig alias, which
            // the using alias at the top points at the shared anticipation config namespace.
            builder.Register(c => c.Resolve<Slot383MainConfig>().AnticipationConfig.AnticipationConfiguration)
                .As<IAnticipationConfig>()
                .InstancePerLifetimeScope();

            // Constructed by Autofac by type; the precog controller reads its values at resolve
            // time.
            builder.RegisterType<Slot367PrecogConfig>().InstancePerLifetimeScope();
        }

        private void RegisterProviders(ContainerBuilder builder)
        {
            // The provider registrar is registered against IProviderRegistrar; the route and
            // response providers below are registered under their own concrete types.
            builder.RegisterType<Slot383MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();

            // SingleInstance keeps one request DTO configuration for the whole container, while
            // the other providers here are created once per lifetime scope.
            builder.RegisterType<Slot383MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
            builder.RegisterType<Slot383MysteryIconProvider>().As<ISlot383MysteryIconProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot383StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383ExternalBonusConvertor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
        }
    }
}
