/*
 * Configures the Autofac container for slot 401 running on several reel engines at once, with spin
 * data coming through the Maas request layer. Load first runs the base module, then the shared and
 * slot-specific sub-modules, then a series of private helpers that each add one group of
 * registrations. Most settings come from one Slot401MainConfig, loaded per lifetime scope for the
 * current slot id, and many registrations read icon lists, engine indexes or sub-configs from it.
 * Workers are registered under string names and combined into series or parallel composites.
 * Transition and state controllers then attach those composites to state machine transitions.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using Autofac.Core.Activators.Delegate;
using Autofac.Core.Activators.Reflection;
using ZALVETIA.Common.UI;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Common;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.TopTapesReplacer;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.Slot.Slot384;
using TelmeRia.Slot.Slot.Slot384.FastSpin;
using TelmeRia.Slot.Slot.Slot401.ActionProviders;
using TelmeRia.Slot.Slot.Slot401.Anticipation;
using TelmeRia.Slot.Slot.Slot401.Api.ApiService;
using TelmeRia.Slot.Slot.Slot401.Components;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Conditions;
using TelmeRia.Slot.Slot.Slot401.Features.Anticipator;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Background;
using TelmeRia.Slot.Slot.Slot401.Features.Shake;
using TelmeRia.Slot.Slot.Slot401.Features.StickyTallWild.Controller;
using TelmeRia.Slot.Slot.Slot401.Footer;
using TelmeRia.Slot.Slot.Slot401.Landing;
using TelmeRia.Slot.Slot.Slot401.Providers;
using TelmeRia.Slot.Slot.Slot401.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot401.Providers.Shared;
using TelmeRia.Slot.Slot.Slot401.Providers.Spin;
using TelmeRia.Slot.Slot.Slot401.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot401.Symbols;
using TelmeRia.Slot.Slot.Slot401.Workers;
using TelmeRia.Slot.Slot.Slot401.Module;
using TelmeRia.Slot.SlotCommon;
using Facebook.Common;
using Monosyne.Scene.Client;
using Monosyne.Scene.Common;
using Monosyne.Slots.Common.CommonToolKit.Http;
using ReelsEngine;
using Slots.Common.FastSpin.Configuration;
using NRE = TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot401.Module
{
    /// <summary>
    /// Most registrations here are InstancePerLifetimeScope, so objects resolved inside one
    /// lifetime scope share one instance of each such service.
    /// </summary>
    public class Slot401MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
		/// <summary>
		/// Autofac uses the last registration of a service when a single instance is resolved.
		/// Registrations made after base.Load and the sub-modules therefore take precedence over
		/// earlier ones for the same service.
		/// </summary>
		protected override void Load(ContainerBuilder builder)
		{
			// Runs first so that anything the base module registers can be overridden by the
			// registrations that follow.
			base.Load(builder);
			builder.RegisterModule<MaasCommonSlotBuilderModule>();
			builder.RegisterModule<TelmeRia.Slot.Slot.Slot401.Module.Slot401MaasModule>();
			builder.RegisterModule<PaytableModule>();
			// ExternallyOwned stops the container from disposing this controller when its scope
			// ends; whoever holds the instance is responsible for disposing it.
			builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>().As<PaytablePopupController>().ExternallyOwned();
			builder.RegisterType<Slot401ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
			builder.RegisterModule<Slot401StateMachineModule>();
			builder.RegisterModule<Slot401FreeSpinsModule>();
			builder.RegisterModule<Slot401FakeReelsModule>();
			builder.RegisterModule<Slot401ReSpinsModule>();
			builder.RegisterModule<Slot401JackpotModule>();
			builder.RegisterModule<FastSpinMaasModule>();
			// The helpers only add registrations; nothing is constructed here. A lambda may
			// therefore refer to a named service that a later helper registers, because the name
			// is looked up only when the lambda runs.
			RegisterConfiguration(builder);
			RegisterResponseProviders(builder);
			RegisterReelEngine(builder);
			RegisterLandingAnimators(builder);
			RegisterDecorators(builder);
			RegisterActionProviders(builder);
			RegisterTransitions(builder);
			RegisterWorkers(builder);
			RegisterStickyTallWild(builder);
			RegisterIconOrdering(builder);
			RegisterFooter(builder);
			RegisterSounds(builder);
			RegisterSymbolAnimations(builder);
			RegisterAnticipation(builder);
			builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
			builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

			// Registered as DefaultIconModelComponent, so consumers that ask for the default icon
			// model receive this implementation.
			builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
				.As<DefaultIconModelComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot401CustomBackgroundComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot401BackgroundController>()
				.InstancePerLifetimeScope();

			builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();

			// ForNamed fills the constructor's IReelSoundModel parameter from the registration
			// named "FreeSpinsSounds". Resolution fails if no registration has that name. The
			// scatter worker at 253 uses "RegularSounds" instead.
			builder.RegisterType<Slot401MultiEngineScatterAnimationComponent>()
				.As<ScatterAnimationComponent>()
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot401MultiEngineFreeSpinAnimationComponent>()
				.As<FreeSpinAnimationComponent>()
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot401SplitIconFeatureProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot401ScatIconFeatureProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot401SlotShakeAnimationProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot401SlotShakeDetector>().InstancePerLifetimeScope();
			builder.RegisterType<Slot370ErrorHandler>().InstancePerLifetimeScope();

			builder.RegisterType<MultiEngineTopTapesReplacer>().As<IMultiEngineTopTapesReplacer>().InstancePerLifetimeScope();

			// TypedParameter.From supplies the string "IsFastSpinEnabled" to the constructor
			// parameter of type string.
			builder.RegisterType<FastSpinConditionProvider>()
				.WithParameter(TypedParameter.From("IsFastSpinEnabled"))
				.As<ISlotFastSpinConditionProvider>()
				.InstancePerLifetimeScope();

			// Fast-spin settings are served by the Slot384 provider type.
			builder.RegisterType<Slot384FastSpinConfigurationProvider>()
				.As<IFastSpinConfigurationProvider>()
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// The anticipation controller and the anticipator factory both receive the scatter icon
		/// ids as their IList&lt;int&gt; argument.
		/// </summary>
		private void RegisterAnticipation(ContainerBuilder builder)
		{
			builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();

			builder.RegisterType<Slot401AnticipationProvider>()
				.As<IAnticipationProvider>()
				.InstancePerLifetimeScope();

			builder.RegisterType<ByCountCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();

			// The first lambda selects every constructor parameter whose type is exactly
			// IList<int>. The second supplies Slot401IconsConfig.ScatterIcons at resolve time. If
			// the constructor had two such parameters, both would receive the scatter list.
			builder.RegisterType<AnticipationController>()
				.WithParameter(new ResolvedParameter(
					(p, c) => p.ParameterType == typeof(IList<int>),
					(p, c) => c.Resolve<Slot401IconsConfig>().ScatterIcons))
				.As<IAnticipationController>().InstancePerLifetimeScope();


			// Uses the same predicate as the controller above, so the factory and the controller
			// work from the same scatter id list.
			builder.RegisterType<Slot401AnticipatorFactory>()
				.WithParameter(new ResolvedParameter(
					(p, c) => p.ParameterType == typeof(IList<int>),
					(p, c) => c.Resolve<Slot401IconsConfig>().ScatterIcons))
				.As<IReelAnticipatorFactory>().InstancePerLifetimeScope();
		}

		private void RegisterStickyTallWild(ContainerBuilder builder)
		{
			builder.RegisterType<Slot401StickyTallWildController>()
				.InstancePerLifetimeScope();
		}

		private void RegisterSymbolAnimations(ContainerBuilder builder)
		{
			builder.RegisterType<Slot401SpecialSymbolsAnimationController>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Workers are registered under names, and composites look those names up when they are
		/// built. Because the workers are per scope, the "WinLinesWorker" instance used in
		/// CompositeScatterWorker is the same one used in RegularSpinToIdleWorker within a scope.
		/// </summary>
		private void RegisterWorkers(ContainerBuilder builder)
		{
			// Regular slot spin
			builder.RegisterType<SlotActionWorker>()
				.Named<IWorker>("SlotStart")
				.WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartRegularSpin"))
				.InstancePerLifetimeScope();
			// The stop provider is resolved by the key NRE.SpinType.REGULAR, which matches the
			// Keyed registration of Slot401StopRegularSpinActionProvider.
			builder.RegisterType<Slot401RegularSpinStopWorker>()
				.Named<IWorker>("SlotStop")
				.WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(NRE.SpinType.REGULAR))
				.InstancePerLifetimeScope();
			// nameof produces "MultiEngineTopTapesReplacerWorker", the exact string the InitGame
			// transitions look up. Renaming the class changes the registered name and breaks those
			// lookups. The worker receives MainConfig.Icons.RegularIcons as its icon set.
			builder.Register(c => new MultiEngineTopTapesReplacerWorker(c.Resolve<IMultiEngineTopTapesReplacer>(), c.Resolve<Slot401MainConfig>().Icons.RegularIcons))
				.Named<IWorker>(nameof(MultiEngineTopTapesReplacerWorker))
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot401AfterStopIconAnimationWorker>()
				.Named<IWorker>("AfterStopIconAnimationWorker")
				.InstancePerLifetimeScope();
			// Wraps the single "SlotStop" worker in a series composite. Both MakeRequest -> Stop
			// transitions use this composite.
			builder.Register(c => new CompositeSeriesWorker(c.ResolveNamed<IWorker>("SlotStop")))
				.Named<IWorker>("CompositeSlotStop")
				.InstancePerLifetimeScope();

			// The steps run in the listed order, one after another. The two
			// SingleConditionalWorkers run their inner worker only when IConditionProvider reports
			// the condition named "IsFreeSpins" or "IsExtraWin". Every name here must be
			// registered under exactly that string when this lambda runs, or resolution throws.
			builder.Register(c => new CompositeSeriesWorker(
					c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),       // Footer set state to busy stop
					c.ResolveNamed<IWorker>("UpdateFooterWorker"),                  // Update values in footer
					c.ResolveNamed<IWorker>("AfterStopIconAnimationWorker"),        // AfterStopIconAnimationWorker
					new SingleConditionalWorker(							        // If is free spins display StickyTallWild animation
						c.ResolveNamed<IWorker>("StickyTallWildIconAnimationWorker"),
						c.Resolve<IConditionProvider>(), "IsFreeSpins"),
					c.ResolveNamed<IWorker>("WinLinesWorker"),
					new SingleConditionalWorker(
						c.ResolveNamed<IWorker>("ExtraWin"),
						c.Resolve<IConditionProvider>(), "IsExtraWin"),
					c.ResolveNamed<IWorker>("ScatterAnimationWorker"),              // Scatter animation
					c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),       // Footer set state to idle spin
					c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup")     // FreeSpins popup

				))
				.Named<IWorker>("CompositeScatterWorker")
				.InstancePerLifetimeScope();

			// RegularSpin -> Idle uses this composite. It runs the win-line display and the footer
			// update in parallel instead of in series.
			builder.Register(c => new CompositeParallelWorker(
					 c.ResolveNamed<IWorker>("WinLinesWorker"),
					 c.ResolveNamed<IWorker>("UpdateFooterWorker")
				))
				.Named<IWorker>("RegularSpinToIdleWorker")
				.InstancePerLifetimeScope();

			// General workers
			builder.RegisterType<Slot401WinLinesWorker>()
				.Named<IWorker>("WinLinesWorker")
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot401UpdateFooterWorker>()
				.Named<IWorker>("UpdateFooterWorker")
				.InstancePerLifetimeScope();
			// Takes the regular sound model, while the scatter animation component at 137 takes
			// the free-spins one.
			builder.RegisterType<Slot401ScatterAnimationWorker>()
				.Named<IWorker>("ScatterAnimationWorker")
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot401StickyTallWildIconAnimationWorker>()
				.Named<IWorker>("StickyTallWildIconAnimationWorker")
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Each WorkerTransitionController registration adds another ITransitionController. A
		/// consumer that resolves IEnumerable&lt;ITransitionController&gt; receives all of them.
		/// Each controller pairs one named worker with a TransitionIndex built from a transition
		/// type and its from/to state names. The two MakeRequest -&gt; Stop entries share state
		/// names and differ only by transition type (regular spin versus beginning respins). The
		/// final entry is an IStateMachineStateController that runs CompositeScatterWorker for the
		/// state "Scatter".
		/// </summary>
		private void RegisterTransitions(ContainerBuilder builder)
		{
			// InitGame -> Idle
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("MultiEngineTopTapesReplacerWorker"))
				.WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
				.InstancePerLifetimeScope();

			// Idle -> MakeRequest
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStart"))
				.WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
				.InstancePerLifetimeScope();

			// InitGame -> FreeSpinRecovery
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("MultiEngineTopTapesReplacerWorker"))
				.WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
				.InstancePerLifetimeScope();

			// MakeRequest -> Stop
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositeSlotStop"))
				.WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();

			// MakeRequestOnRespins -> Stop
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositeSlotStop"))
				.WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();

			// RegularSpin -> Idle
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("RegularSpinToIdleWorker"))
				.WithParameter(new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
				.InstancePerLifetimeScope();

			// Scatter
			builder.RegisterType<WorkerStateMachineController>()
				.As<IStateMachineStateController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("CompositeScatterWorker"))
				.WithParameter(new TypedParameter(typeof(string), "Scatter"))
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Providers that share the IReelSoundModel constructor parameter all receive the
		/// "RegularSounds" model. The win-line provider is exposed both as
		/// ISlotActionProvider&lt;WinLineActionType&gt; and as its own type.
		/// </summary>
		private void RegisterActionProviders(ContainerBuilder builder)
		{
			// Regular spins
			builder.RegisterType<Slot401StartRegularSpinActionProvider>()
				.Named<ISlotActionProvider>("StartRegularSpin")
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
				.InstancePerLifetimeScope();

			// This provider has no lifetime setting, so Autofac uses its default of one instance
			// per dependency. It can be resolved by name "StopRegularSpin" or by key
			// NRE.SpinType.REGULAR, and each resolution creates a new instance.
			builder.RegisterType<Slot401StopRegularSpinActionProvider>()
				.Named<ISlotActionProvider>("StopRegularSpin")
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
				.Keyed<ISlotActionProvider>(NRE.SpinType.REGULAR);

			// Wins
			builder.RegisterType<Slot401RegularWinLineActionProvider>()
				.As<ISlotActionProvider<WinLineActionType>>()
				.AsSelf()
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Adds one landed-icon component and three separate ILandingAnimator registrations, each
		/// built with its own engines, count, split map and target icon.
		/// </summary>
		private void RegisterLandingAnimators(ContainerBuilder builder)
		{
			// Union removes duplicates. For example, scatter [11], free-spin [11, 12] and tall
			// wild 13 give [11, 12, 13]. The strings "anim", "anticipation" and "split" are passed
			// unchanged to the component.
			builder.Register((c) => new LandedIconComponent(
				new List<int>()
					.Union(c.Resolve<Slot401IconsConfig>().ScatterIcons)
					.Union(c.Resolve<Slot401IconsConfig>().FreeSpinSymbols)
					.Union(new List<int> {c.Resolve<Slot401IconsConfig>().TallWildSymbol})
					.ToList(),
				"anim",
				new[] {"anticipation", "split"}))
				.InstancePerLifetimeScope();

			// Targets the regular engine index from ParamsConfig with the integer argument 3 and
			// the first free-spin symbol. Indexing [0] throws if FreeSpinSymbols is empty.
			builder.Register((c) =>
				{
					// Five per-position values that differ from the uniform maps used by the two
					// scatter animators below.
					int[] splitsMap = {0, 1, 1, 2, 0};
					return new Slot401ParametricLandingAnimationComponent(new List<int>
						{
							c.Resolve<Slot401MainConfig>().ParamsConfig.RegularEngineIndex
						}, false, 3, c.Resolve<Slot401SlotShakeAnimationProvider>(), splitsMap,
						new List<int>
						{
							c.Resolve<Slot401IconsConfig>().FreeSpinSymbols[0]
						}.ToArray());
				})
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();

			// Same shape as the free-spin animator above, but with the integer argument 0 and the
			// first scatter icon, on the regular engine only.
			builder.Register((c) =>
				{
					int[] splitsMap = {3, 3, 3, 3, 3};
					return new Slot401ParametricLandingAnimationComponent(new List<int>
						{
							c.Resolve<Slot401MainConfig>().ParamsConfig.RegularEngineIndex
						}, false, 0, c.Resolve<Slot401SlotShakeAnimationProvider>(), splitsMap,
						new List<int>
						{
							c.Resolve<Slot401IconsConfig>().ScatterIcons[0]
						}.ToArray());
				})
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();

			// Uses the engine indexes of SlotSwitchers[1] instead of the regular engine. This
			// requires at least two switchers in SwitcherConfig, or the index throws.
			builder.Register((c) =>
				{
					int[] splitsMap = {3, 3, 3, 3, 3};
					return new Slot401ParametricLandingAnimationComponent(
						c.Resolve<Slot401MainConfig>().SwitcherConfig.SlotSwitchers[1]
							.EngineIndexes, false, 0,
						c.Resolve<Slot401SlotShakeAnimationProvider>(), splitsMap, new List<int>
						{
							c.Resolve<Slot401IconsConfig>().ScatterIcons[0]
						}.ToArray());
				})
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();

			builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// The footer type combines the game-state-machine footer with a total-win-without-lines
		/// variant and replaces the base FooterComponent, TotalWinAnimationComponentNew and
		/// FooterEventSenderComponent services.
		/// </summary>
		private void RegisterFooter(ContainerBuilder builder)
		{
			builder.RegisterType<Slot401DefaultFooterWithGameStateMachineWithText<Slot401DefaultFooterWithTotalWinWithoutLinesWithText>>()
				.As<FooterComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot401TotalWinAnimationComponentNew>().As<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();

			builder.RegisterType<Slot401FooterEventSenderComponent>().As<FooterEventSenderComponent>()
				.InstancePerLifetimeScope();
		}

		private void RegisterIconOrdering(ContainerBuilder builder)
		{
			// Passes the priority icon ids and a one-element array holding the tall wild id to the
			// multi-engine sticky icon draw-order component.
			builder.Register(c =>
				{
					return new MultiEngineStickyIconsDrawOrderComponent(c.Resolve<Slot401IconsConfig>().PriorityIconIds,
						new int[]{c.Resolve<Slot401IconsConfig>().TallWildSymbol});
				})
				.InstancePerLifetimeScope();
		}

		private void RegisterSounds(ContainerBuilder builder)
		{
			// The three sound names are passed by position in the order 2, 1, 3. Reordering them
			// changes which constructor parameter receives which sound.
			builder.Register((c) => new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(),
				"reels_spin_2",
				"reels_spin_1", 
				"reels_spin_3"
			)).InstancePerLifetimeScope();
		}

		private void RegisterDecorators(ContainerBuilder builder)
		{
			// Wraps whichever ISpinRequestor<SpinResponse> the container resolves in
			// MultiEngineDecoratorSpinRequestor. Consumers receive the decorator, and the
			// decorator receives the inner requestor.
			builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
		}

		/// <summary>
		/// Slot401MainConfig is loaded once per lifetime scope from ISlotConfigManager, using
		/// CurrentSlotId. Each sub-config lambda resolves that same scoped instance, so all exposed
		/// sections come from one load.
		/// </summary>
		private void RegisterConfiguration(ContainerBuilder builder)
		{
			builder.RegisterType<Slot401ParamsConfig>().InstancePerLifetimeScope();
			builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot401MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
			// OnActivated calls PostConstruction after Autofac constructs the instance and before
			// it is handed to the requester, so no consumer sees it before that call.
			builder.RegisterType<Slot401SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
				.OnActivated(h => h.Instance.PostConstruction());

			builder.Register(c => c.Resolve<Slot401MainConfig>().Icons).InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot401MainConfig>().AnticipationConfig).InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot401MainConfig>().AnticipationConfig.AnticipationCalculatorConfig).InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot401MainConfig>().AnticipationConfig.AnticipationConfiguration).As<IAnticipationConfig>()
				.InstancePerLifetimeScope();

			// Registered both as IDefaultSwitcherConfig and as its own type, so the landing
			// animator at 378 and interface consumers share the same object. The jackpot config at
			// 449 is exposed the same way.
			builder.Register(c => c.Resolve<Slot401MainConfig>().SwitcherConfig).As<IDefaultSwitcherConfig>().AsSelf().InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot401MainConfig>().JackpotsConfig).As<IJackpotPopupTypeMapping>().AsSelf().InstancePerLifetimeScope();
		}

		private void RegisterReelEngine(ContainerBuilder builder)
		{
			// As a SingleInstance registration, the IUpdatable is created once for the whole
			// container, and its IMultiReelEngine is resolved from the root scope.
			builder.Register(c => c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();
			builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the provider registrar, the request DTO configuration and the start-game,
		/// spin, free-spin and respin route and response providers. Sticky icon tracking reuses the
		/// Slot355 provider types.
		/// </summary>
		private void RegisterResponseProviders(ContainerBuilder builder)
		{
			builder.RegisterType<Slot401MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();

			// SingleInstance makes one DTO configuration shared across every lifetime scope,
			// unlike the per-scope providers around it.
			builder.RegisterType<Slot401MaasRequestDtoConfiguration>()
				.As<IMaasRequestDtoConfiguration>()
				.SingleInstance();

			builder.RegisterType<Slot401StartGameRouteProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot401StartGameResponseProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot401MaasSpinResponseProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot401MaasSpinRouteProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot401MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot401MaasReSpinRouteProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot355NewStickyIconsProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355PreviousStickyIconsProvider>().InstancePerLifetimeScope();
		}
    }
}
