/*
 * Wires the Autofac container for this slot by combining shared slot modules with the slot's own
 * types, so each game component is resolved from one set of registrations. Configuration comes
 * first: a per-scope Slot354Config is loaded by the current slot id and split into sub-configs,
 * while Slot354IconsConfig supplies the icon lists used by landing animators, draw ordering and
 * anticipation. Action providers are told apart by name or SpinType key, and each one gets a sound
 * model chosen by name. Workers consume those providers, and WorkerTransitionController
 * registrations attach each worker to one named state-machine transition. Registration order
 * matters only where a service is registered twice, because Autofac then resolves the last
 * registration as the default.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Components;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Replacer;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot278;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot292;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot317.Animations;
using TelmeRia.Slot.Slot.Slot349.Animations.Workers;
using TelmeRia.Slot.Slot.Slot354.Anticipation;
using TelmeRia.Slot.Slot.Slot354.ActionProviders;
using TelmeRia.Slot.Slot.Slot354.Animations.Workers;
using TelmeRia.Slot.Slot.Slot354.Api.ApiService;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Footer;
using TelmeRia.Slot.Slot.Slot354.Icons;
using TelmeRia.Slot.Slot.Slot354.Landing;
using TelmeRia.Slot.Slot.Slot354.Listener;
using TelmeRia.Slot.Slot.Slot354.Providers;
using TelmeRia.Slot.Slot.Slot354.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Providers.Spin;
using TelmeRia.Slot.Slot.Slot354.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle;
using TelmeRia.Slot.Slot.Slot354.StartSlot;
using TelmeRia.Slot.Slot.Slot354.StateMachine;
using TelmeRia.Slot.Slot.Slot354.Switcher;
using TelmeRia.Slot.Slot.Slot354.WinLines;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Slots.Common.StagesBase;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot354.Module
{
    /// <summary>
    /// Most components here are InstancePerLifetimeScope, so one object is shared per scope and the
    /// container disposes it when that scope ends, unless the registration is marked
    /// ExternallyOwned.
    /// </summary>
    public class Slot354MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Only adds registrations; nothing is constructed here, and each lambda below runs only
        /// when its service is first resolved in a scope.
        /// </summary>
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            // The base registrations are added before the ones below, so a service that this
            // method registers directly again resolves to the registration made here by default.
            base.Load(builder);

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot354MaasModule>();
            
            builder.RegisterModule<Shared.Popups.Paytable.PaytableModule>();
            // ExternallyOwned means the container never disposes this popup controller, so whoever
            // resolves it owns its cleanup; with no lifetime call it uses Autofac's default of a
            // new instance per resolve.
            builder.RegisterType<Shared.Popups.Paytable.DynamicPaytablePopupWithCloseSoundController<
                Shared.Popups.Paytable.DynamicPaytablePopupWithArrowSounds>>()
                .As<Shared.Popups.Paytable.PaytablePopupController>().ExternallyOwned();
            
            builder.RegisterModule<Slot354StateMachineModule>();
            builder.RegisterModule<Slot354FreeSpinsModule>();
            builder.RegisterModule<Slot354JackpotModule>();
            builder.RegisterModule<Slot354ReSpinModule>();

            // Built by a lambda so that the fixed "tooltip_btn" name can be passed alongside the
            // resolved ITouchAreaProvider; the lambda runs once per lifetime scope.
            builder.Register(c => new InfoTooltipComponent(
                c.Resolve<ITouchAreaProvider>(), 
                "tooltip_btn")).InstancePerLifetimeScope();

            // These helpers only add registrations and dependencies are resolved lazily, so a
            // helper may use a type registered by a later helper, as the landing animators do with
            // Slot354ScatterIdleAnimController from the anticipation helper.
            RegisterConfiguration(builder);
            RegisterReelEngine(builder);
            RegisterLandingAnimators(builder);
            RegisterAnticipation(builder);
            RegisterDecorators(builder);
            RegisterProviders(builder);
            RegisterIconOrdering(builder);
            RegisterActionProviders(builder);
            RegisterTransitions(builder);
            RegisterWorkers(builder);
            RegisterFreeSpinsCounter(builder);
            RegisterAverageBetCorrector(builder);
            RegisterFakeReels(builder);
            RegisterSounds(builder);
            builder.RegisterType<Slot354ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            
            builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();

            // Registered only as SlotCenteringComponent and not as itself, so consumers must ask
            // for the base type to get this layout; the same holds for the other As registrations
            // without AsSelf.
            builder.RegisterType<SlotCenteringComponentLayout>().As<TelmeRia.Slot.Components.SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();

            
            builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot354TotalWinAnimationComponentNew>()
                .As<SlotCommon.TotalWinAnimationComponentNew>().InstancePerLifetimeScope();

            // ExternallyOwned with the default per-dependency lifetime, so each resolve of
            // ShowStartSlotPopupController builds a new instance that the container will not
            // dispose.
            builder.RegisterType<Slot354ShowStartSlotPopupController>().As<ShowStartSlotPopupController>().ExternallyOwned();
            builder.RegisterType<Slot354FreeSpinsEndComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            
            // The four strings are passed to the constructor as given, and the component is
            // created once per scope.
            builder.Register(c => 
                new CustomBackgroundComponent("bg", "default", "fs", "respin")).InstancePerLifetimeScope();
                        
            builder.RegisterType<Slot354FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // One registration with three services, so within a scope the concrete switcher,
            // MultiModeSlotSwitcherBase and IMultiModeSlotSwitcher all resolve to the same object;
            // separate registrations would create separate instances.
            builder.RegisterType<Slot354SlotSwitcher>().AsSelf()
                .As<MultiModeSlotSwitcherBase>()
                .As<IMultiModeSlotSwitcher>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot273IconsSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354SwitcherComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot278StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            builder.RegisterType<TelmeRia.Shared.Slot.Coins.SlotCoinsController>().As<ISlotCoinsController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot354ScatterNoWinLineAction>().InstancePerLifetimeScope();

            builder.RegisterType<Slot354SpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
        }

        private void RegisterSounds(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<MaasRandomSlotSoundsComponent>().As<SlotCommon.RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            // The state listener is resolved from the container and the three sound names are
            // passed in this order; reordering them changes which name reaches which constructor
            // parameter.
            builder.Register(c => new AutoSpinsFreeSpinsSoundComponent(
                c.Resolve<SlotStateListenerComponent>(), 
                "reels_spin_2", "reels_spin_1", "reels_spin_3")).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Slot354Config is the root config here, and three of the registrations below expose its
        /// members as services of their own declared types.
        /// </summary>
        private void RegisterConfiguration(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<Slot354IconsConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354ParamsConfig>().InstancePerLifetimeScope();

            // Loads Slot354Config through ISlotConfigManager for the id in ICurrentSlotIdStorage
            // on first resolve in a scope; the id is read at that moment, so it must already be
            // set before anything in the scope depends on this config.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot354Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();

            // OnActivated runs PostConstruction on each new Slot354SlotParams right after Autofac
            // creates it and before it is handed out, so IGraphicsSlotParams consumers only ever
            // receive an instance that has been through it, once per scope.
            builder.RegisterType<Slot354SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());

            // Registered under the property's declared type and read from the scope's
            // Slot354Config on first resolve, so consumers depend on that type and not on the
            // whole config; the two registrations that follow work the same way.
            builder.Register(c => c.Resolve<Slot354Config>().IconReplaceRules)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354SlotSwitcherConfig>().InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot354Config>().Anticipation)
                .InstancePerLifetimeScope();

            builder.Register(c => c.Resolve<Slot354Config>().ScatterAnticipation)
                .InstancePerLifetimeScope();
        }

        private void RegisterDecorators(Autofac.ContainerBuilder builder)
        {
            // RegisterDecorator wraps whichever ISpinRequestor<SpinResponse> the container
            // resolves, so each consumer receives MultiEngineDecoratorSpinRequestor holding the
            // inner requestor rather than the inner one directly.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
        }

        private void RegisterReelEngine(Autofac.ContainerBuilder builder)
        {
            // Forwards the resolved IMultiReelEngine as an IUpdatable; SingleInstance caches that
            // object for the container's lifetime, so every scope shares the same updatable
            // reference.
            builder.Register(c=>c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // The lambda passes false to the constructor and exposes the result only as
            // ReelEngineComponentBase.
            builder.Register(c => new MultiEngineReelEngineComponent(false)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
        }

        private void RegisterProviders(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<Slot354StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354StartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354MaasSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354MaasSpinResponseProvider>().InstancePerLifetimeScope();
            // SingleInstance, unlike the per-scope providers around it, so one request DTO
            // configuration is shared by all lifetime scopes of the container.
            builder.RegisterType<Slot354MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
            // The route and response providers above are registered as their concrete types, so
            // the registrar and any other consumer can take them by class.
            builder.RegisterType<Slot354MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<Slot354MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354MaasReSpinRouteProvider>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each action provider gets an IReelSoundModel chosen by name ("RegularSounds" or
        /// "FreeSpinsSounds"), and consumers pick providers by name or by SpinType key.
        /// </summary>
        private void RegisterActionProviders(Autofac.ContainerBuilder builder)
        {
            // Takes the start provider named "StartRegularSpin", which is registered below with
            // the regular sound model.
            builder.RegisterType<Slot317RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlotActionProvider>("StartRegularSpin"))
                .InstancePerLifetimeScope();

            // The "StartFreeSpin" provider it takes is the same
            // Slot354StartRegularSpinActionProvider type, built with the free-spins sound model
            // instead.
            builder.RegisterType<Slot317FreeSpinsAnimationComponent>()
                .As<TelmeRia.Slot.Actions.Lines.Animations.FreeSpinAnimationComponent>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlotActionProvider>("StartFreeSpin"))
                .InstancePerLifetimeScope();
            
            // No lifetime call, so a new provider is built for each resolve; it is keyed by
            // SpinType.Regular and gets the regular sound model.
            builder.RegisterType<Slot354RegularStopActionProvider>().Named<ISlotActionProvider>("RegularStopActionProvider")
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Keyed<ISlotActionProvider>(SpinType.Regular);

            // Same type, keyed by SpinType.FreeSpin with the free-spins sound model; both
            // registrations carry the name "RegularStopActionProvider", so a lookup by that name
            // returns this later one, while lookups by key keep the two apart.
            builder.RegisterType<Slot354RegularStopActionProvider>().Named<ISlotActionProvider>("RegularStopActionProvider")
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Keyed<ISlotActionProvider>(SpinType.FreeSpin);

            // ResolvedParameter fills only the IReelSoundModel argument with the regular sounds;
            // the other constructor parameters resolve normally.
            builder.RegisterType<Slot354RegularWinLineActionProvider>().As<TelmeRia.Slot.Actions.ISlotActionProvider<TelmeRia.Slot.Actions.Lines.WinLineActionType>>()
                .InstancePerLifetimeScope()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

            // Two registrations of one type give two separate per-scope instances, one per name,
            // differing only in the injected sound model.
            builder.RegisterType<Slot354StartRegularSpinActionProvider>().Named<ISlotActionProvider>("StartRegularSpin")
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot354StartRegularSpinActionProvider>().Named<ISlotActionProvider>("StartFreeSpin")
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// The worker names registered here are the keys that the transition registrations use to
        /// pick their worker.
        /// </summary>
        private void RegisterWorkers(Autofac.ContainerBuilder builder)
        {
            // The stop worker receives the stop provider keyed SpinType.Regular, which is the one
            // built with the regular sound model.
            builder.RegisterType<Slot354SlotStopWorker>().Named<IWorker>("SlotStop")
                .InstancePerLifetimeScope()
                .WithParameter(Autofac.Core.ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.Regular));

            builder.RegisterType<Slot354BeginFreeSpinsWorker>().Named<IWorker>("BeginFreeSpinsCounter")
                .InstancePerLifetimeScope();

            // These are two separate registrations, so within one scope the named
            // "WinLinesAnimationWorker" and a resolve of Slot349WinLinesWorker by type yield two
            // different instances.
            builder.RegisterType<Slot349WinLinesWorker>().Named<IWorker>("WinLinesAnimationWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot349WinLinesWorker>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each registration below pairs one named worker with a TransitionIndex built from a
        /// transition type and its from-state and to-state names. Autofac keeps all eleven:
        /// resolving IEnumerable&lt;ITransitionController&gt; returns every one, while a single
        /// ITransitionController resolve returns only the last.
        /// </summary>
        private void RegisterTransitions(Autofac.ContainerBuilder builder)
        {
            // The four MakeRequest-to-Stop transitions (regular spin, scatter, begin respins, and
            // free spin further down) all use the "SlotStop" worker; TypedParameter hands the
            // TransitionIndex to the constructor parameter of that type.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            // The four transitions that leave RegularSpin or Stop (to Idle, Scatter, FreeSpin and
            // EndOfFreeSpins) share "WinLinesAnimationWorker", and because that worker is
            // per-scope they share one worker object within a scope.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("WinLinesAnimationWorker"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("WinLinesAnimationWorker"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("WinLinesAnimationWorker"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("WinLinesAnimationWorker"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // The three transitions Scatter to FreeSpin, InitGame to Scatter and InitGame to
            // FreeSpinRecovery all use the "BeginFreeSpinsCounter" worker, so the worker is also
            // reached straight from InitGame and not only after a Scatter stop.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("BeginFreeSpinsCounter"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("BeginFreeSpinsCounter"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<InitToScatter<SpinResponse>>("InitGame", "Scatter")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("BeginFreeSpinsCounter"))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();
        }

        private void RegisterIconOrdering(Autofac.ContainerBuilder builder)
        {
            // Receives a list built by ToList from PriorityIconIds, plus RespinEmptyIconId, both
            // read from the scope's Slot354IconsConfig.
            builder.Register(c => new Slot354MultiEngineIconsDrawOrderComponent(
                c.Resolve<Slot354IconsConfig>().PriorityIconIds.ToList(),
                c.Resolve<Slot354IconsConfig>().RespinEmptyIconId)).InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimators(Autofac.ContainerBuilder builder)
        {
            // Union merges the wild, scatter and cash icon ids and drops duplicates, so an id
            // found in two of these lists appears once; the three strings are passed as given.
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<Slot354IconsConfig>().WildIcons
                        .Union(c.Resolve<Slot354IconsConfig>().ScatterIcons)
                        .Union(c.Resolve<Slot354IconsConfig>().CashIcons).ToList(),
                    "anim",
                    "anticipation",
                    "loop"))
                .InstancePerLifetimeScope();

            // This is one of two ILandingAnimator registrations: this one for scatter icons with 3
            // and {0,1,1,1,0}, the next for cash icons with 1 and {4,4,4,4,4}, and both arrays
            // have five entries. IEnumerable<ILandingAnimator> yields both, while a single resolve
            // yields the later cash one.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    c.Resolve<Slot354IconsConfig>().EnginesIndexes,
                    true,
                    3,
                    new[] { 0, 1, 1, 1, 0 },
                    c.Resolve<Slot354IconsConfig>().ScatterIcons.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();


            // The cash-icon variant also takes the per-scope scatter idle controller and the stage
            // holder, both resolved from the container.
            builder.Register(c => new Slot354ParametricLandingAnimationComponent(
                    c.Resolve<Slot354ScatterIdleAnimController>(),
                    c.Resolve<IStageHolder>(),
                    c.Resolve<Slot354IconsConfig>().EnginesIndexes,
                    true,
                    1,
                    new[] { 4, 4, 4, 4, 4 },
                    c.Resolve<Slot354IconsConfig>().CashIcons.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();

            // The ResolvedParameter matches any constructor parameter whose declared type is
            // exactly IList<int> and fills it with ScatterIcons; a parameter declared as List<int>
            // or IReadOnlyList<int> would not match and would be resolved from the container
            // instead.
            builder.RegisterType<AnticipationController>().As<IAnticipationController>()
                .WithParameter(new Autofac.Core.ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot354IconsConfig>().ScatterIcons))
                .InstancePerLifetimeScope();

            // The same exact-type IList<int> rule supplies the scatter icon ids to the anticipator
            // factory.
            builder.RegisterType<Slot354AnticipatorFactory>().As<IReelAnticipatorFactory>()
                .WithParameter(new Autofac.Core.ResolvedParameter(
                    (p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot354IconsConfig>().ScatterIcons))
                .InstancePerLifetimeScope();

            // Per-scope, so the cash landing animator and any other consumer in the same scope
            // share one scatter idle controller.
            builder.RegisterType<Slot354ScatterIdleAnimController>().InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinsCounter(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<Slot354FreeSpinCounterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354FreeSpinsCounterObjectProvider>().As<IFreeSpinsCounterObjectProvider>().InstancePerLifetimeScope();
            // The counter controller type is reused from another slot; the two Slot354 types above
            // supply this slot's counter component and counter object provider.
            builder.RegisterType<Slot286FreeSpinsCounterController>().InstancePerLifetimeScope();
        }

        private void RegisterAverageBetCorrector(Autofac.ContainerBuilder builder)
        {
            // The average bet corrector and its value provider are both taken from other slots and
            // exposed only through their interfaces.
            builder.RegisterType<Slot292AverageBetCorrector>().As<IAverageBetCorrector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot309AverageBetValueProvider>().As<IAverageBetDataProvider>().InstancePerLifetimeScope();
        }

        private void RegisterFakeReels(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<MysteryIconUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineMysteryIconFakeReelsController>().As<IFakeReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<MysteryIconOneByOneReplacer>().As<IMysteryIconReplacer>().InstancePerLifetimeScope();

            // Slot354FakeReelsProvider is the inner IFakeReelsProvider; the decorator registration
            // that follows wraps it, so each IFakeReelsProvider consumer receives
            // MysteryIconFakeReelsProviderDecorator around this provider.
            builder.RegisterType<Slot354FakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();
            builder.RegisterDecorator<MysteryIconFakeReelsProviderDecorator, IFakeReelsProvider>();
            builder.RegisterType<Slot354MysteryIconConfigProvider>().As<IMysteryIconConfigProvider>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
        }
    }
}
