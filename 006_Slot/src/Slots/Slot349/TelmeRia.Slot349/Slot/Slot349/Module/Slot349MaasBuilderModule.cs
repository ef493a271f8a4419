/*
 * Wires the Slot349 slot into an Autofac container by registering configuration, providers, reel
 * engine pieces, animation and sound components, workers and state-machine transitions. Load first
 * calls the base module, then adds shared and Slot349 sub-modules, then calls one private Register
 * helper per concern. Most services get InstancePerLifetimeScope, so every consumer inside one
 * scope shares one instance. The string constants in Workers and ActionProviders are the keys that
 * join named worker and provider registrations to the transition controllers that look them up.
 */
namespace TelmeRia.Slot.Slot.Slot349.Module
{
		using System.Collections.Generic;
		using System.Linq;
		using Autofac;
		using Autofac.Core;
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
		using TelmeRia.Shared.Popups.Paytable;
		using TelmeRia.Shared.Popups.StartSlot;
		using TelmeRia.Shared.Slot;
		using TelmeRia.Shared.Slot.Anticipation;
		using TelmeRia.Shared.Slot.Anticipation.Calculator;
		using TelmeRia.Shared.Slot.Anticipation.Config;
		using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
		using TelmeRia.Shared.Slot.AsyncCommunication.Components;
		using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
		using TelmeRia.Shared.Slot.Common.Environment;
		using TelmeRia.Shared.Slot.Components.CashIcons;
		using TelmeRia.Shared.Slot.Components.InfoTooltip;
		using TelmeRia.Shared.Slot.Config.NRE;
		using TelmeRia.Shared.Slot.EnvironmentComponents;
		using TelmeRia.Shared.Slot.FakeReels;
		using TelmeRia.Shared.Slot.MultiEngine;
		using TelmeRia.Shared.Slot.MultiEngine.IconModel;
		using TelmeRia.Shared.Slot.ReponseModifiers;
		using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
		using TelmeRia.Shared.Slot.SlotEventSenders;
		using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
		using TelmeRia.Shared.Slot.WorkersInfra.Workers;
		using TelmeRia.Slot.Actions;
		using TelmeRia.Slot.Actions.Lines;
		using TelmeRia.Slot.Components;
		using TelmeRia.Slot.Components.LandingAnimator;
		using TelmeRia.Slot.EnvironmentComponents;
		using TelmeRia.Slot.Footer;
		using TelmeRia.Slot.MultiEngine;
		using TelmeRia.Slot.MultiEngine.ActivityDetectors;
		using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
		using TelmeRia.Slot.MultiEngine.SlotSwitch;
		using TelmeRia.Slot.ReelNetAPI;
		using TelmeRia.Slot.RespinsSlot.Transitions;
		using TelmeRia.Slot.SlotCommon;
		using TelmeRia.Slot.Slot.Slot137.Footer;
		using TelmeRia.Slot.Slot.Slot278;
		using TelmeRia.Slot.Slot.Slot336.Providers;
		using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
		using TelmeRia.Slot.Slot.Slot349.ActionProviders;
		using TelmeRia.Slot.Slot.Slot349.Animations.Workers;
		using TelmeRia.Slot.Slot.Slot349.Anticipation;
		using TelmeRia.Slot.Slot.Slot349.Api.ApiService;
		using TelmeRia.Slot.Slot.Slot349.Background;
		using TelmeRia.Slot.Slot.Slot349.CashIcons;
		using TelmeRia.Slot.Slot.Slot349.Configs;
		using TelmeRia.Slot.Slot.Slot349.FakeReels;
		using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers;
		using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller;
		using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data;
		using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Worker;
		using TelmeRia.Slot.Slot.Slot349.Footer;
		using TelmeRia.Slot.Slot.Slot349.Icons;
		using TelmeRia.Slot.Slot.Slot349.Modifiers;
		using TelmeRia.Slot.Slot.Slot349.Providers;
		using TelmeRia.Slot.Slot.Slot349.Providers.FreeSpins;
		using TelmeRia.Slot.Slot.Slot349.Providers.ReSpin;
		using TelmeRia.Slot.Slot.Slot349.Providers.Spin;
		using TelmeRia.Slot.Slot.Slot349.Reels;
		using TelmeRia.Slot.Slot.Slot349.Sounds;
		using TelmeRia.Slot.Slot.Slot349.StateMachine;
		using TelmeRia.Slot.Slot.Slot349.Switcher;

    /// <summary>
    /// Autofac module for the Slot349 MaaS build; registrations are only recorded here and objects
    /// are created later, when a scope resolves them.
    /// </summary>
    public class Slot349MaasBuilderModule : MultiEngineComponentsBuilderModule
	{
		/// <summary>
		/// Registration names for IWorker services; RegisterTransitions resolves workers by these
		/// names, so a rename must change both the Named call and every lookup.
		/// </summary>
		public static class Workers
		{
			/// <summary>
			/// Lookups match by string value, so the literals used in RegisterWorkers must stay
			/// equal to these constants.
			/// </summary>
			public const string SlotStop = "SlotStop";
			public const string FreeSpinsRecovery = "FreeSpinsRecovery";
			public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
			public const string BeginFreeSpinsResetScatters = "BeginFreeSpinsResetScatters";
			public const string InitToIdle = "InitToIdle";
		}

		/// <summary>
		/// Name under which Slot349RegularStopActionProvider is registered as an
		/// ISlotActionProvider.
		/// </summary>
		private class ActionProviders
		{
			public const string RegularStopActionProvider = "RegularStopActionProvider";
		}

		/// <summary>
		/// In Autofac, when several registrations expose the same service, a single resolve returns
		/// the last one registered. Registrations made after base.Load and the sub-modules
		/// therefore become the default for the services they share with them.
		/// </summary>
		protected override void Load(ContainerBuilder builder)
		{
			// Runs first, so any service registered below can take over as the default from the
			// base class's registrations.
			base.Load(builder);

				// Registers the shared modules first; the Slot349 registrations below can then
				// replace their defaults for the same services.
				builder.RegisterModule<StartSlotPopupModule>();

				builder.RegisterModule<MaasCommonSlotBuilderModule>();
				builder.RegisterModule<TelmeRia.Slot.Slot.Slot349.Module.Slot349MaasModule>();
				
				builder.RegisterModule<PaytableModule>();
				// Registered after PaytableModule, so this type is the default
				// PaytablePopupController. ExternallyOwned means the container never disposes it
				// when its scope ends.
				builder
						.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
						.As<PaytablePopupController>()
						.ExternallyOwned();
				
				builder.RegisterModule<Slot349StateMachineModule>();
				builder.RegisterModule<Slot349FreeSpinsModule>();
				builder.RegisterModule<Slot349RespinModule>();
				builder.RegisterModule<Slot349JackpotModule>();

			// Built by a delegate because the constructor takes a fixed "tooltip_btn" string along
			// with the resolved ITouchAreaProvider.
			builder
				.Register(c => new InfoTooltipComponent(c.Resolve<ITouchAreaProvider>(), "tooltip_btn"))
				.InstancePerLifetimeScope();


			// Configuration is registered first for readability only; registration order matters
			// only when two registrations expose the same service.
			RegisterConfiguration(builder);

			RegisterProviders(builder);

			RegisterReelEngine(builder);
			RegisterLandingAnimators(builder);
			RegisterCashIcons(builder);
			RegisterDecorators(builder);
			RegisterAnticipation(builder);
			RegisterIconOrdering(builder);
			RegisterFooter(builder);
			RegisterWorkers(builder);
			RegisterTransitions(builder);
			RegisterActionProviders(builder);
			RegisterFlyingPeppers(builder);
			RegisterSounds(builder);
			RegisterRespins(builder);
			RegisterFakeReels(builder);

			// Components registered with no As clause can be resolved only by their own concrete
			// type.
			builder.RegisterType<RunnerComponentsLauncherComponent>()
				.InstancePerLifetimeScope();
			builder.RegisterType<UpdateComponent>()
				.InstancePerLifetimeScope();
			builder.RegisterType<SlotCenteringComponentLayout>()
				.As<SlotCenteringComponent>()
				.InstancePerLifetimeScope();
			// Registered under the base type DefaultIconModelComponent, so consumers that ask for
			// the base type receive this multi-engine implementation.
			builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>()
				.As<DefaultIconModelComponent>()
				.InstancePerLifetimeScope();
			builder.RegisterType<AfterStopDelayComponent>()
				.InstancePerLifetimeScope();
			
			// The delegate passes four string arguments positionally after the resolved spin
			// response provider and config; "fs" is given twice, so their order must match the
			// constructor's parameter order.
			builder.Register(c =>
					    new Slot349CustomBackgroundComponent(
						    c.Resolve<IResponseProvider<SpinResponse>>(),
						    c.Resolve<Slot349Config>(),
						    "bg",
						    "default",
						    "fs",
						    "fs"))
				    .InstancePerLifetimeScope();
			
			builder.RegisterType<LevelExperienceComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot349TotalWinAnimationComponentNew>()
				.InstancePerLifetimeScope();
			
			// Provides the Slot349 IConditionRegistrar; it becomes the default if an earlier
			// module also registers that interface.
			builder
				.RegisterType<Slot349ConditionRegistrar>()
				.As<IConditionRegistrar>()
				.InstancePerLifetimeScope();
			
			// Reuses the start-popup validator type from Slot278 for this slot.
			builder.RegisterType<Slot278StartSlotPopupValidator>()
				.As<IStartSlotPopupValidator>()
				.InstancePerLifetimeScope();

			builder
				.RegisterType<Slot349IconController>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the fake-reels provider, the controller and the config reels preparer against
		/// their interfaces, plus the top tapes replacer by its concrete type.
		/// </summary>
		private void RegisterFakeReels(ContainerBuilder builder)
		{
			builder.RegisterType<Slot349FakeReelsProvider>()
				.As<IFakeReelsProvider>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<MultiEngineFakeReelsController>()
				.As<IFakeReelsController>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<DefaultConfigReelsPreparer>()
				.As<IConfigReelsPreparer>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot349TopTapesReplacer>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// One ReSpinsActivityEngineDetector instance per scope serves both detector interfaces, so
		/// state set through one interface is visible through the other.
		/// </summary>
		private void RegisterRespins(ContainerBuilder builder)
		{
			builder.RegisterType<ReSpinsActivityEngineDetector>()
				.As<IActivityEngineDetector>()
				.As<IActivityReSpinDetector>()
				.InstancePerLifetimeScope();
			// AsSelf plus two base services: the concrete type, MultiModeSlotSwitcherBase and
			// IMultiModeSlotSwitcher all resolve to the same instance within a scope.
			builder.RegisterType<Slot349MaasSlotSwitcher>()
				.AsSelf()
				.As<MultiModeSlotSwitcherBase>()
				.As<IMultiModeSlotSwitcher>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot349MaasModeSwitcherComponent>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the random sounds component and a free-spins sound component that is built
		/// with fixed sound names.
		/// </summary>
		private void RegisterSounds(ContainerBuilder builder)
		{
			builder.RegisterType<Slot349RandomSlotSoundsComponent>()
				.InstancePerLifetimeScope();
			
			// The three strings are fixed sound names passed in constructor order; "reels_spin_2"
			// is given twice.
			builder.Register(c => new Slot349AutoSpinsFreeSpinsSoundComponent(
				    c.Resolve<SlotStateListenerComponent>(),
				    c.Resolve<IResponseProvider<SpinResponse>>(),
				    "reels_spin_2",
				    "reels_spin_1",
				    "reels_spin_2"))
			    .InstancePerLifetimeScope();
		}

		/// <summary>
		/// All flying-pepper pieces are scoped, so the controller, the progress providers and the
		/// facade share the same instances within one scope.
		/// </summary>
		private void RegisterFlyingPeppers(ContainerBuilder builder)
		{
			builder.RegisterType<Slot349FlyingPeppersController>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<ProgressionBottlesAnimProvider>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot349ProgressDataProvider>()
				.As<ISlot349ProgressDataProvider>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot349ProgressController>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot349FlyingPeppersFacade>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Each IWorker registered here under a name is fetched by that name in
		/// RegisterTransitions; the unnamed workers exist only as members of the composite below.
		/// </summary>
		private void RegisterWorkers(ContainerBuilder builder)
		{
			// ResolvedParameter.ForKeyed supplies the constructor's ISlotActionProvider from the
			// registration keyed SpinType.RegularSpin, which RegisterActionProviders adds.
			builder.RegisterType<Slot349SlotStopWorker>()
				.Named<IWorker>(Workers.SlotStop)
				.WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.RegularSpin))
				.InstancePerLifetimeScope();

			// The literal equals Workers.BeginFreeSpinsResetScatters, which the Scatter to
			// FreeSpin transition uses for its lookup.
			builder.RegisterType<Slot349ResetFreeSpinScatValuesWorker>()
				.Named<IWorker>("BeginFreeSpinsResetScatters")
				.InstancePerLifetimeScope();

			// The composite is given its workers as an array in this order: flying peppers, win
			// lines, free spins end. Each is resolved through its own scoped registration below,
			// so within a scope the composite holds the same instances other consumers get. The
			// order of registration calls in the builder does not matter because resolution
			// happens later.
			builder
				.Register(c => new CompositeSequenceWorker(new IWorker[]
				{
					c.Resolve<Slot349FlyingPeppersWorker>(),
					c.Resolve<Slot349WinLinesWorker>(),
					c.Resolve<Slot349FreeSpinsEndWorker>()
				}))
				.Named<IWorker>("WinLinesAnimationWorker")
				.InstancePerLifetimeScope();

			// Registered by concrete type only, so that the composite above can resolve it.
			builder.RegisterType<Slot349FreeSpinsEndWorker>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot349WinLinesWorker>()
				.InstancePerLifetimeScope();

			// The StartGame pots update worker is used for the Init to FreeSpinRecovery transition
			// through the name "FreeSpinsRecovery".
			builder.RegisterType<Slot349StartGamePotsUpdateWorker>()
				.Named<IWorker>("FreeSpinsRecovery")
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot349InitToIdleWorker>()
				.Named<IWorker>("InitToIdle")
				.InstancePerLifetimeScope();
			
			// Needed by the composite worker above; without this registration, resolving
			// "WinLinesAnimationWorker" would fail.
			builder
				.RegisterType<Slot349FlyingPeppersWorker>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the action providers that the stop worker and the win-line logic depend on.
		/// </summary>
		private void RegisterActionProviders(ContainerBuilder builder)
		{
			// One registration exposed two ways: by name and under the key SpinType.RegularSpin,
			// which the SlotStop worker resolves. With no lifetime clause Autofac uses its default
			// of a new instance per dependency. The IReelSoundModel parameter comes from the
			// registration named "RegularSounds".
			builder.RegisterType<Slot349RegularStopActionProvider>()
					.Named<ISlotActionProvider>(ActionProviders.RegularStopActionProvider)
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
				.Keyed<ISlotActionProvider>(SpinType.RegularSpin);


			// Exposed as ISlotActionProvider<WinLineActionType>, and also given the
			// "RegularSounds" reel sound model.
			builder.RegisterType<Slot349RegularWinLineActionProvider>()
				.As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));
		}

		/// <summary>
		/// Every registration adds another ITransitionController, so resolving
		/// IEnumerable&lt;ITransitionController&gt; yields all of them in registration order. Each
		/// controller pairs one named worker with a TransitionIndex built from a transition type
		/// and its source and target state names.
		/// </summary>
		private void RegisterTransitions(ContainerBuilder builder)
		{
			// During Init to FreeSpinRecovery the "FreeSpinsRecovery" worker runs, which is the
			// StartGame pots update worker.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinsRecovery))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
				.InstancePerLifetimeScope();
			
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.InitToIdle))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
				.InstancePerLifetimeScope();

			// The scoped SlotStop worker is reused by four MakeRequest to Stop transitions:
			// regular spin, scatter, free spin and begin respins. Within one scope the controllers
			// for these transitions share one worker instance.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStop))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStop))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();

			// The composite WinLinesAnimationWorker runs for four transitions: RegularSpin to
			// Idle, Stop to Scatter, Stop to FreeSpin and Stop to EndOfFreeSpins.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesAnimationWorker))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
				.InstancePerLifetimeScope();

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesAnimationWorker))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
				.InstancePerLifetimeScope();

			// On entering free spins from Scatter, the worker that resets scatter values runs.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginFreeSpinsResetScatters))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
				.InstancePerLifetimeScope();

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesAnimationWorker))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
				.InstancePerLifetimeScope();

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.WinLinesAnimationWorker))
				.WithParameter(
					TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
				.InstancePerLifetimeScope();
			
			// This registration uses the same state names as the regular-spin stop transition; the
			// two are told apart by their transition type.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStop))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStop))
				.WithParameter(
					TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Footer pieces; the position provider and the event sender are types reused from Slot336
		/// and Slot137.
		/// </summary>
		private void RegisterFooter(ContainerBuilder builder)
		{
			builder.RegisterType<Slot349FooterComponent>()
				.As<FooterComponent>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot349FreeSpinCounterComponent>()
				.InstancePerLifetimeScope();
			
			// Positions provider type reused from Slot336.
			builder.RegisterType<Slot336PositionsProvider>()
				.As<ISlot336PositionsProvider>()
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot137FooterEventSenderComponent>()
				.As<FooterEventSenderComponent>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// The draw order takes its priority icon ids from the icons config, which is read when the
		/// component is resolved, not when it is registered.
		/// </summary>
		private void RegisterIconOrdering(ContainerBuilder builder)
		{
			builder.Register(
					c => new MultiEngineIconsDrawOrderComponent(
						c.Resolve<Slot349IconsConfig>().PriorityIconIds))
				.InstancePerLifetimeScope();
		}
		
		/// <summary>
		/// Anticipation setup: one component, a provider, a Slot349 calculator, a controller and a
		/// reel anticipator factory.
		/// </summary>
		private void RegisterAnticipation(ContainerBuilder builder)
		{
			builder
				.RegisterType<AnticipationComponent>()
				.InstancePerLifetimeScope();
			
			builder
				.RegisterType<AnticipationProvider>()
				.As<IAnticipationProvider>()
				.InstancePerLifetimeScope();
			
			builder
				.RegisterType<Slot349AnticipatorCalculator>()
				.As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();
			
			// The predicate matches any constructor parameter of type IList<int> and supplies a
			// new list that holds only the first FreeSpinIcons id. For FreeSpinIcons {9, 12}, the
			// controller receives {9}. If FreeSpinIcons is empty, First() throws
			// InvalidOperationException at resolve time.
			builder
				.RegisterType<AnticipationController>()
				.WithParameter((p, c) => p.ParameterType == typeof(IList<int>),
					(p, c) => new List<int>{c.Resolve<Slot349IconsConfig>().FreeSpinIcons.First()})
				.As<IAnticipationController>()
                .InstancePerLifetimeScope();
			
			// Same single-icon list rule as the controller above, so both track the same first
			// free-spin icon.
			builder
				.RegisterType<Slot349AnticipatorFactory>()
				.WithParameter((p, c) => p.ParameterType == typeof(IList<int>),
					(p, c) => new List<int>{c.Resolve<Slot349IconsConfig>().FreeSpinIcons.First()})
				.As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the spin requestor decorator and the respins response modifier.
		/// </summary>
		private void RegisterDecorators(ContainerBuilder builder)
		{
			// RegisterDecorator wraps every ISpinRequestor<SpinResponse> that is resolved, so
			// callers receive the decorator with the original requestor inside it.
			builder.RegisterDecorator<Slot394MultiEngineDecoratorSpinRequestor, 
							ISpinRequestor<SpinResponse>>();
			
			builder.RegisterType<Slot349ReSpinsResponseModifier>()
				.As<IResponseModifier<SpinResponse>>()
				.InstancePerLifetimeScope();
		}
		
		/// <summary>
		/// The cash icons component receives the controller through its interface, which is the
		/// same scoped instance registered just above.
		/// </summary>
		private void RegisterCashIcons(ContainerBuilder builder)
		{
			builder.RegisterType<Slot349CashIconsController>()
				.As<ICashIconsController<Slot349CashIconItem>>()
				.InstancePerLifetimeScope();
			
			// CashIcons from the icons config and the full Slot349Config are resolved when the
			// component is built.
			builder.Register(c => new Slot349CashIconsComponent(c.Resolve<ICashIconsController<Slot349CashIconItem>>(),
					c.Resolve<Slot349IconsConfig>().CashIcons, c.Resolve<Slot349Config>()))
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Three ParametricLandingAnimationComponent registrations share the ILandingAnimator
		/// service; all three come back from IEnumerable&lt;ILandingAnimator&gt;, while a single
		/// resolve returns only the last.
		/// </summary>
		private void RegisterLandingAnimators(ContainerBuilder builder)
		{
			// Union removes duplicates: if wild icons are {1, 2} and free-spin icons are {2, 5},
			// the list holds 2 once. It is then passed with three fixed animation names.
			builder
				.Register(c => new LandedIconComponent(
					c.Resolve<Slot349IconsConfig>().WildIcons
						.Union(c.Resolve<Slot349IconsConfig>().RegularReSpinViewReelIcons)
						.Union(c.Resolve<Slot349IconsConfig>().FreeSpinIcons).ToList(),
					"anim", "respin", "anticipation"))
				.InstancePerLifetimeScope();
			
			// Applies to EnginesIndexes with the integer 3 and the per-reel array {1,0,1,0,1}, for
			// free-spin icons only.
			builder.Register(c =>
					new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
						c.Resolve<Slot349IconsConfig>().EnginesIndexes,
						false, 3, new int[] { 1, 0, 1, 0, 1 },
						c.Resolve<Slot349IconsConfig>().FreeSpinIcons.ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();

			// Also applies to EnginesIndexes, with 1 and {3,3,3,3,3}, for the deduplicated union
			// of wild, multiplier pot and cash icons.
			builder.Register(c =>
					new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
						c.Resolve<Slot349IconsConfig>().EnginesIndexes,
						false, 1, new int[] { 3, 3, 3, 3, 3 },
						c.Resolve<Slot349IconsConfig>().WildIcons
							.Union(c.Resolve<Slot349IconsConfig>().MultiplierPotIcons)
							.Union(c.Resolve<Slot349IconsConfig>().CashIcons).ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();
			
			// Applies to ReSpinEngineIndexes, with 0 and {1,1,1,1,1}, for the new respin fake
			// icons together with multiplier pot icons.
			builder.Register(c =>
					new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
						c.Resolve<Slot349IconsConfig>().ReSpinEngineIndexes,
						false, 0, new int[] { 1, 1, 1, 1, 1 },
						c.Resolve<Slot349IconsConfig>().NewFakeIconsReSpins
							.Union(c.Resolve<Slot349IconsConfig>().MultiplierPotIcons).ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();
			
			// Registered by its concrete type; any landing animators it needs come from the
			// ILandingAnimator registrations above.
			builder.RegisterType<CompositeLandingAnimatorComponent>()
				.InstancePerLifetimeScope();
		}
		
		/// <summary>
		/// Slot349Config is loaded once per scope, and every sub-config below is a projection of
		/// that same instance.
		/// </summary>
		private void RegisterConfiguration(ContainerBuilder builder)
		{
			builder.RegisterType<Slot349ParamsConfig>().InstancePerLifetimeScope();
				
			// Loads the slot's custom config by the current slot id; both values are resolved each
			// time a new scope first asks for the config.
			builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot349Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
				.InstancePerLifetimeScope();
			
			// OnActivated calls PostConstruction right after the instance is created and its
			// dependencies are injected, before the instance is handed to a caller.
			builder.RegisterType<Slot349SlotParams>()
				.As<IGraphicsSlotParams>()
				.InstancePerLifetimeScope()
				.OnActivated(h => h.Instance.PostConstruction());

			// Exposes the Icons section under its own type, which is how Slot349IconsConfig is
			// resolved in the helpers above.
			builder.Register(c => c.Resolve<Slot349Config>().Icons)
				.InstancePerLifetimeScope();
			
			builder.Register(c => c.Resolve<Slot349Config>().IconReplaceRules)
				.InstancePerLifetimeScope();
			
			builder
				.Register(c => c.Resolve<Slot349Config>().Anticipation)
				.As<IAnticipationConfig>()
				.InstancePerLifetimeScope();
			
			builder
				.Register(c => c.Resolve<Slot349Config>().ScatterAnticipation)
				.As<AnticipationCalculatorConfig>()
				.InstancePerLifetimeScope();
			
			// The Switcher section can be resolved by its own type or as
			// ISlotSwitcherModesEngineConfig; both give the same object.
			builder.Register(c => c.Resolve<Slot349Config>().Switcher)
				.AsSelf()
				.As<ISlotSwitcherModesEngineConfig>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Reel engine wiring: the IUpdatable alias, the default and multi-engine reel components,
		/// and the icon enumerator.
		/// </summary>
		private void RegisterReelEngine(ContainerBuilder builder)
		{
			// SingleInstance runs the delegate once and keeps the resolved IMultiReelEngine as the
			// container-wide IUpdatable from then on.
			builder.Register(c => c.Resolve<IMultiReelEngine>())
				.As<IUpdatable>()
				.SingleInstance();
			
			builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot349IconEnumeratorComponent>()
				.As<IconEnumeratorComponent>()
				.InstancePerLifetimeScope();

			// Built by a delegate because the constructor takes a fixed boolean, false; it is
			// exposed as ReelEngineComponentBase.
			builder.Register(c => new MultiEngineReelEngineComponent(false))
				.As<ReelEngineComponentBase>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Route and response providers are scoped and registered by their concrete types; only the
		/// registrar and the DTO configuration are exposed through interfaces.
		/// </summary>
		private void RegisterProviders(ContainerBuilder builder)
		{
			builder.RegisterType<Slot349MaasProviderRegistrar>()
				.As<IProviderRegistrar>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot349StartGameRouteProvider>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot349StartGameResponseProvider>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot349MaasSpinResponseProvider>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot349MaasSpinRouteProvider>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot349MaasFreeSpinRouteProvider>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot349MaasReSpinRouteProvider>()
				.InstancePerLifetimeScope();

			// SingleInstance, unlike the scoped providers: one request DTO configuration is shared
			// by every scope in the container.
			builder.RegisterType<Slot349MaasRequestDtoConfiguration>()
				.As<IMaasRequestDtoConfiguration>()
				.SingleInstance();
		}
	}
}
