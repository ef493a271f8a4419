/*
 * Builds the Autofac registrations for the Slot408 game on top of the base multi-engine
 * components. It adds the shared and Slot408 modules, then registers configuration, start game and
 * spin providers, the reel engine, landing animators, footer, action providers, workers, state
 * machine transitions, progression, anticipation, fast spin and sounds. Every configuration object
 * is read from one main config that is loaded once per lifetime scope, and most services live once
 * per lifetime scope. Workers are registered by name, combined into series and parallel chains,
 * and bound to named state pairs, so the state machine runs a chain when it moves between those
 * states.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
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
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.Slot.Slot377.Footer;
using TelmeRia.Slot.Slot.Slot390.Components;
using TelmeRia.Slot.Slot.Slot390.FastSpin;
using TelmeRia.Slot.Slot.Slot408.ActionProviders;
using TelmeRia.Slot.Slot.Slot408.Anticipation;
using TelmeRia.Slot.Slot.Slot408.Api.ApiService;
using TelmeRia.Slot.Slot.Slot408.Background;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Conditions;
using TelmeRia.Slot.Slot.Slot408.Events;
using TelmeRia.Slot.Slot.Slot408.FastSpin;
using TelmeRia.Slot.Slot.Slot408.Footer;
using TelmeRia.Slot.Slot.Slot408.Icons;
using TelmeRia.Slot.Slot.Slot408.Landing;
using TelmeRia.Slot.Slot.Slot408.Progression;
using TelmeRia.Slot.Slot.Slot408.Providers;
using TelmeRia.Slot.Slot.Slot408.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Providers.Progression;
using TelmeRia.Slot.Slot.Slot408.Providers.Spin;
using TelmeRia.Slot.Slot.Slot408.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot408.Workers;
using Monosyne;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot408.Module
{
	/// <summary>
	/// Container module for Slot408. It extends the multi-engine builder module, so the base
	/// registrations are in place before the game-specific ones are added.
	/// </summary>
	public class Slot408MaasBuilderModule : MultiEngineComponentsBuilderModule
	{
		/// <summary>
		/// Registers everything for one Slot408 game. Autofac gives a plain resolve the last
		/// registration of a service, so a direct registration made here, such as the paytable
		/// controller or the center layout, takes the place of an earlier registration for the same
		/// service in this builder.
		/// </summary>
		protected override void Load(ContainerBuilder builder)
		{
			// Runs first so that the multi-engine registrations exist before this module adds to
			// them or replaces them.
			base.Load(builder);
			// Built by a lambda so the fixed touch area name can be passed next to the resolved
			// touch area provider. Autofac cannot supply a literal string by type.
			builder.Register(c => new InfoTooltipComponent(c.Resolve<ITouchAreaProvider>(), "btn_jackpot")).InstancePerLifetimeScope();
			builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.Slot267));
			builder.RegisterModule<MaasCommonSlotBuilderModule>();
			builder.RegisterModule<TelmeRia.Slot.Slot.Slot408.Module.Slot408MaasModule>();
			builder.RegisterModule<PaytableModule>();
			// Registered with no scope, so each resolve of PaytablePopupController builds a new
			// instance. ExternallyOwned keeps Autofac from disposing it when the scope ends, so
			// whoever resolves it owns its lifetime.
			builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>()
				.As<PaytablePopupController>()
				.ExternallyOwned();
			// Exposed only through the core condition registrar interface, with one instance per
			// scope.
			builder.RegisterType<Slot408ConditionRegistrar>()
				.As<TelmeRia.Core.Conditions.IConditionRegistrar>()
				.InstancePerLifetimeScope();
			
			builder.RegisterModule<Slot408StateMachineModule>();
			builder.RegisterModule<Slot408FreeSpinsModule>();
			builder.RegisterModule<Slot408FakeReelsModule>();
			builder.RegisterModule<Slot408JackpotModule>();
			builder.RegisterModule<Slot408FlyIconsModule>();
			builder.RegisterModule<Slot408WatermarkModule>();

			// These helpers only add registrations, and Autofac builds nothing until a resolve
			// happens. Their order only matters where two of them register the same service, and
			// in that case the later one wins a plain resolve.
			RegisterConfiguration(builder);
			RegisterProviders(builder);
			RegisterReelEngine(builder);
			RegisterLandingAnimators(builder);
			RegisterDecorators(builder);
			RegisterIconOrdering(builder);
			RegisterFooter(builder);
			RegisterActionProviders(builder);
			RegisterWorkers(builder);
			RegisterTransitions(builder);
			RegisterProgression(builder);
			RegisterAnticipation(builder);
			
			// The shared game components below are scoped to the lifetime scope. Where a component
			// is exposed under a base type, requests for that base type receive the Slot408 or
			// multi-engine variant.
			builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
			builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
			builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
			builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot370ErrorHandler>().InstancePerLifetimeScope();

			// The scene key and the two state names are passed as literals, which is why this uses
			// a lambda instead of RegisterType.
			builder.Register(c => new Slot408BackgroundController(c.Resolve<ISlotSceneProvider>(), "slot_bg", "baseGame", "freeSpins")).InstancePerLifetimeScope();
			builder.RegisterType<Slot273IconsSwitcher>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408WildsInitComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390SpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408TopTapesReplacer>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408JackpotLandingComponent>().InstancePerLifetimeScope();
			RegisterFastSpin(builder);
			RegisterSounds(builder);
		}

		/// <summary>
		/// Footer wiring. The generic footer is registered as FooterComponent, so code that asks
		/// for FooterComponent gets the Slot408 footer that follows the game state machine.
		/// </summary>
		private void RegisterFooter(ContainerBuilder builder)
		{
			builder.RegisterType<Slot377TotalWinAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408FooterWithGameStateMachineWithText<Slot408Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
		}
		
		/// <summary>
		/// The draw order component is built from the priority icon ids in the icons config. A
		/// change to that list in the config changes the draw order with no code change.
		/// </summary>
		private void RegisterIconOrdering(ContainerBuilder builder)
		{
			// The config resolves inside the lambda, so it is read from the scope that builds the
			// component, and it is read once per scope.
			builder.Register(c =>
			{
				return new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot408IconsConfig>().PriorityIconIds);
			}).InstancePerLifetimeScope();
		}

		/// <summary>
		/// Wraps the resolved spin requestor for SpinResponse in MultiEngineDecoratorSpinRequestor.
		/// Any consumer of that service then receives the decorator, which holds the inner
		/// requestor that was registered before it.
		/// </summary>
		private void RegisterDecorators(ContainerBuilder builder)
		{
			builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, TelmeRia.Core.BaseGame.GameStateMachine.ISpinRequestor<SpinResponse>>();
		}

		private void RegisterLandingAnimators(ContainerBuilder builder)
		{
			// Union drops duplicates and keeps first-seen order, starting from an empty list. For
			// example, scatter [10], regular [1, 2, 10] and wild [9] give [10, 1, 2, 9]. An icon
			// listed in more than one group is still passed only once.
			builder.Register(c =>
				    new LandedIconComponent(
					    new List<int>().Union(c.Resolve<Slot408IconsConfig>().ScatterIcons).Union(c.Resolve<Slot408IconsConfig>().RegularIcons)
						    .Union(c.Resolve<Slot408IconsConfig>().WildIcons)
						    .ToList(), "anim", new[] { "anticipation", "transition", "collect" }))
			    .InstancePerLifetimeScope();

			// The landing animator takes a condition provider, fixed constructor values and the
			// scatter ids. ToArray copies the config's scatter list into a new array, so the
			// component does not hold the config's own collection.
			builder.Register(c => new Slot408LandingAnimationComponent(
				c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(),
				new List<int> { 0 },
				false,
				1,
				new[] { 1, 1, 1, 1, 1 },
				c.Resolve<Slot408IconsConfig>().ScatterIcons.ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();
			// The composite is registered by its own type, next to the single ILandingAnimator
			// registration above.
			builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Configuration wiring. The main config is loaded once per scope, and the icons, params
		/// and anticipation entries are projected from that same instance. Each of these resolves
		/// therefore shares one loaded file within a scope.
		/// </summary>
		private void RegisterConfiguration(ContainerBuilder builder)
		{
			// Exposed only through the watermark interface from the Slot270 configs namespace, so
			// consumers of that interface get the Slot408 watermark settings.
			builder.RegisterType<Slot408WatermarkConfig>()
				.As<TelmeRia.Slot.Slot.Slot270.Configs.IWatermarkIconsConfig>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot408ParamsConfig>().InstancePerLifetimeScope();
			// The custom config is loaded by the current slot id taken from ICurrentSlotIdStorage.
			// That id must already be set when the first config-dependent service in the scope
			// resolves.
			builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot408MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
			       .InstancePerLifetimeScope();
			// OnActivated calls PostConstruction on each new instance right after Autofac creates
			// it, which is once per scope here. Code that receives IGraphicsSlotParams therefore
			// gets an object that has already been post-constructed.
			builder.RegisterType<Slot408SlotParams>()
				.As<IGraphicsSlotParams>()
				.InstancePerLifetimeScope()
				.OnActivated(h => { h.Instance.PostConstruction(); });
			builder.Register(c => c.Resolve<Slot408MainConfig>().Icons).InstancePerLifetimeScope();
			builder.Register(c => c.Resolve<Slot408MainConfig>().ParamsConfig).InstancePerLifetimeScope();
			builder.Register(c => c.Resolve<Slot408MainConfig>().AnticipationConfig).InstancePerLifetimeScope();
			// The calculator config and the anticipation configuration are nested members of
			// AnticipationConfig, so both come from the same loaded main config.
			builder.Register(c => c.Resolve<Slot408MainConfig>().AnticipationConfig.AnticipationCalculatorConfig).InstancePerLifetimeScope();
			// Only this projection is exposed as IAnticipationConfig. The other projections are
			// registered under their own types.
			builder.Register(c => c.Resolve<Slot408MainConfig>().AnticipationConfig.AnticipationConfiguration).As<IAnticipationConfig>().InstancePerLifetimeScope();
		}

		private void RegisterReelEngine(ContainerBuilder builder)
		{
			// Registered as a single instance, so every IUpdatable resolve returns the same
			// engine. It is resolved through the context the singleton is built in, not through
			// the current scope.
			builder.Register(c => c.Resolve<IMultiReelEngine>()).As<IUpdatable>().SingleInstance();
			// A lambda is used so the constructor gets the fixed true argument. The component is
			// exposed as ReelEngineComponentBase.
			builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Provider wiring for start game, spin and free spin routes and responses, plus Slot408
		/// nudge, position, engine and icon animation data.
		/// </summary>
		private void RegisterProviders(ContainerBuilder builder)
		{
			builder.RegisterType<Slot408MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();
			// A single instance, so the request DTO configuration is shared by every scope in the
			// container.
			builder.RegisterType<Slot408MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
			builder.RegisterType<Slot408StartGameRouteProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408StartGameResponseProvider>().InstancePerLifetimeScope();
			
			builder.RegisterType<Slot408MaasSpinResponseProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408MaasSpinRouteProvider>().InstancePerLifetimeScope();
			
			builder.RegisterType<Slot408MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
			
			builder.RegisterType<Slot408NudgeDataProvider>().As<ISlot408NudgeDataProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408PositionProvider>().As<ISlot408PositionProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408EngineProvider>().As<ISlot408EngineProvider>().InstancePerLifetimeScope();
			
			builder.RegisterType<Slot408IconAnimationProvider>().InstancePerLifetimeScope();
		}

		private void RegisterProgression(ContainerBuilder builder)
		{
			builder.RegisterType<Slot408MilestoneConverter>().As<ISlot408MilestoneConverter>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408ProgressionConfig>().As<ISlot408ProgressionConfig>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408ProgressionProvider>().As<ISlot408ProgressionProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408ProgressionController>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Action providers bind the Slot408 providers to a reel sound model chosen by name. The
		/// same provider types are registered twice, once with the regular sounds and once with the
		/// free spins sounds, and told apart by name or key.
		/// </summary>
		private void RegisterActionProviders(ContainerBuilder builder)
		{
			// In Autofac a name is a string key, so the ForKeyed("StartRegularSpin") parameter in
			// RegisterWorkers resolves this registration.
			builder.RegisterType<Slot408StartRegularSpinActionProvider>()
			       .Named<ISlotActionProvider>("StartRegularSpin")
			       .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
			       .InstancePerLifetimeScope();

			// Carries both the name and a SpinType key. The SlotStop worker resolves it through
			// the SpinType.RegularSpin key. No lifetime is set, so each resolve creates a new
			// instance.
			builder.RegisterType<Slot408RegularStopActionProvider>()
			       .Named<ISlotActionProvider>("RegularStopActionProvider")
			       .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
			       .Keyed<ISlotActionProvider>(SpinType.RegularSpin);

			// This registration and the next one share the same service. A plain resolve of
			// ISlotActionProvider<WinLineActionType> gets the later one, which uses the free spins
			// sounds, while an IEnumerable resolve gets both.
			builder.RegisterType<Slot408RegularSpinNoWinLineActionProvider>()
			       .As<ISlotActionProvider<WinLineActionType>>()
			       .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
			       .InstancePerLifetimeScope();

			builder.RegisterType<Slot408RegularSpinNoWinLineActionProvider>()
			       .As<ISlotActionProvider<WinLineActionType>>()
			       .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
			       .InstancePerLifetimeScope();

			// Keyed by SpinType.FreeSpin with the free spins sounds. The name is the same as the
			// regular stop provider, so a resolve by that name alone returns whichever of the two
			// was registered last.
			builder.RegisterType<Slot408RegularStopActionProvider>()
			       .Named<ISlotActionProvider>("RegularStopActionProvider")
			       .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
			       .Keyed<ISlotActionProvider>(SpinType.FreeSpin);

			// Resolved by the FsSlotStart worker through the key "StartFreeSpin".
			builder.RegisterType<Slot408StartRegularSpinActionProvider>()
			       .Named<ISlotActionProvider>("StartFreeSpin")
			       .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
			       .InstancePerLifetimeScope();
		}

		/// <summary>
		/// Worker wiring. Each worker is registered under a name, and the composite workers below
		/// look their parts up by those names. Some names used here, such as the footer state,
		/// ExtraWin and popup workers, are resolved from the container and are not registered in
		/// this module. A resolve by a name with no registration throws when the composite is
		/// built.
		/// </summary>
		private void RegisterWorkers(ContainerBuilder builder)
		{
			// SlotActionWorker is registered twice, each time with a different start provider.
			// Only the name tells the regular start worker from the free spin start worker.
			builder.RegisterType<SlotActionWorker>()
			       .Named<IWorker>("SlotStart")
			       .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartRegularSpin"))
			       .InstancePerLifetimeScope();

			builder.RegisterType<SlotActionWorker>()
			       .Named<IWorker>("FsSlotStart")
			       .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartFreeSpin"))
			       .InstancePerLifetimeScope();

			// Gets the stop provider keyed by SpinType.RegularSpin, which uses the regular sounds.
			builder.RegisterType<Slot408SlotStopWorker>()
			       .Named<IWorker>("SlotStop")
			       .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.RegularSpin))
			       .InstancePerLifetimeScope();

			builder.RegisterType<Slot408WinLinesWithFastSpinsWorker>()
			       .Named<IWorker>("WinLinesAnimationWorker")
			       .InstancePerLifetimeScope();

			builder.RegisterType<Slot408UpdateFooterWorker>().Named<IWorker>("UpdateFooterWorker").InstancePerLifetimeScope();

			builder.RegisterType<Slot408UpdateProgressionWorker>().Named<IWorker>("UpdateProgressionWorker").InstancePerLifetimeScope();
			builder.RegisterType<Slot408FlyIconsWorker>().Named<IWorker>("FlyIconsWorker").InstancePerLifetimeScope();
			builder.RegisterType<Slot408NudgeWorker>().Named<IWorker>("NudgeWorker").InstancePerLifetimeScope();
			
			builder.RegisterType<Slot408BeginFreeSpinsWorker>().Named<IWorker>("BeginFreeSpinsWorker").InstancePerLifetimeScope();
			builder.RegisterType<Slot408FreeSpinRecoveryWorker>().Named<IWorker>("FreeSpinRecoveryWorker").InstancePerLifetimeScope();

			builder.RegisterType<Slot408EndFreeSpinsWorker>().Named<IWorker>("FreeSpinsEndWorker").InstancePerLifetimeScope();
			builder.RegisterType<Slot408JackpotPopupsWorker>().Named<IWorker>("JackpotPopupsWorker").InstancePerLifetimeScope();
			builder.RegisterType<Slot408FsExpandingWildsWorker>().Named<IWorker>("FsExpandingWildsWorker").InstancePerLifetimeScope();

			// Runs its steps one after another. The first two steps only run when the IsExtraWin
			// condition holds. The footer then returns to idle and updates whether or not there
			// was an extra win.
			builder.Register(ctx => new CompositeSeriesWorker(new IWorker[]
				{
					new SingleConditionalWorker(ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"), ctx.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(), "IsExtraWin"),
					new SingleConditionalWorker(ctx.ResolveNamed<IWorker>("ExtraWin"), ctx.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(), "IsExtraWin"),
					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),
					ctx.ResolveNamed<IWorker>("UpdateFooterWorker"),
				}))
				.Named<IWorker>("StopToRegularSpin")
				.InstancePerLifetimeScope();

			// After a regular spin, win line animation and fly icons run side by side.
			builder.Register(ctx => new CompositeParallelWorker(new IWorker[]
				{
					ctx.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
					ctx.ResolveNamed<IWorker>("FlyIconsWorker"),
				}))
				.Named<IWorker>("RegularSpinToIdle")
				.InstancePerLifetimeScope();

			// In free spins, the footer goes busy, the expanding wilds play, and the footer goes
			// idle again before the jackpot popups show. Win lines and the footer update then run
			// in parallel.
			builder.Register(ctx => new CompositeSeriesWorker(new IWorker[]
				{
					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
					
					ctx.ResolveNamed<IWorker>("FsExpandingWildsWorker"),
					
					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),
					ctx.ResolveNamed<IWorker>("JackpotPopupsWorker"),
					
					new CompositeParallelWorker(
						ctx.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
						ctx.ResolveNamed<IWorker>("UpdateFooterWorker")),
				}))
				.Named<IWorker>("StopToFreeSpinsCompositeWorker")
				.InstancePerLifetimeScope();

			// A stop that leads into scatter runs the extra win step only under IsExtraWin. It
			// then runs three branches in parallel: win lines, the footer update, and fly icons
			// followed by the nudge.
			builder.Register(ctx => new CompositeSeriesWorker(new IWorker[]
				{
					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
					new SingleConditionalWorker(ctx.ResolveNamed<IWorker>("ExtraWin"), ctx.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(), "IsExtraWin"),
					new CompositeParallelWorker(
						ctx.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
						ctx.ResolveNamed<IWorker>("UpdateFooterWorker"),
						new CompositeSeriesWorker(
							ctx.ResolveNamed<IWorker>("FlyIconsWorker"),
							ctx.ResolveNamed<IWorker>("NudgeWorker")
						)
					)
				}))
				.Named<IWorker>("StopToScatterWorker")
				.InstancePerLifetimeScope();

			// Recovery puts free spin state back before the footer updates, so the footer shows
			// the recovered values.
			builder.Register(ctx => new CompositeSequenceWorker(new IWorker[]
				{
					ctx.ResolveNamed<IWorker>("FreeSpinRecoveryWorker"),
					ctx.ResolveNamed<IWorker>("UpdateFooterWorker")
					
				}))
				.Named<IWorker>("FreeSpinCompositeRecoveryWorker")
				.InstancePerLifetimeScope();
			
			// Between the footer's busy and idle updates, the free spins start worker and the
			// trigger popup run in parallel.
			builder.Register(ctx => new CompositeSeriesWorker(new IWorker[]
				{
					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
					
					new CompositeParallelWorker(
						ctx.ResolveNamed<IWorker>("BeginFreeSpinsWorker"),
						ctx.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup")),

					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
				}))
				.Named<IWorker>("BeginFreeSpinsCompositeWorker")
				.InstancePerLifetimeScope();

			// Ends free spins in order. It plays wilds and jackpot popups, shows the last win
			// lines with the footer update, stops the free spins background sound through an
			// event, and then shows the end popup. Alongside the popup, FreeSpinsEndWorker starts
			// only after a delay of 1500 passed to DelayWorker, and the extra win and the return
			// of the footer to idle come after that.
			builder.Register(ctx => new CompositeSeriesWorker(new IWorker[]
				{
					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),

					ctx.ResolveNamed<IWorker>("FsExpandingWildsWorker"),

					ctx.ResolveNamed<IWorker>("JackpotPopupsWorker"),


					new CompositeParallelWorker(
						ctx.ResolveNamed<IWorker>("UpdateFooterWorker"),
						ctx.ResolveNamed<IWorker>("WinLinesAnimationWorker")),

					new SendEventWorker<Slot408Events.StopFreeSpinsBackgroundSound>(ctx.Resolve<IEventAggregator>()),

					new CompositeParallelWorker(
						ctx.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
						new CompositeSeriesWorker(
							new DelayWorker(ctx.Resolve<IFramePulse>(), 1500),
							ctx.ResolveNamed<IWorker>("FreeSpinsEndWorker")
						)
					),
					new SingleConditionalWorker(ctx.ResolveNamed<IWorker>("ExtraWin"), ctx.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(), "IsExtraWin"),
					ctx.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),
				}))
				.Named<IWorker>("EndFreeSpinsCompositeWorker")
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Transition wiring. Every WorkerTransitionController pairs one named worker with one
		/// TransitionIndex made from a transition type and its from and to state names. All of them
		/// are registered as ITransitionController, so a consumer that asks for the collection
		/// receives every pairing.
		/// </summary>
		private void RegisterTransitions(ContainerBuilder builder)
		{
			// The move from InitGame to Idle runs the progression update worker.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("UpdateProgressionWorker"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")));

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStart"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")));

			// SlotStop drives three transitions from MakeRequest to Stop: regular spin, scatter
			// and free spin. The transition type in the index tells them apart. The worker is
			// scoped, so within one scope all three share one SlotStop instance.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")));

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")));

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToRegularSpin"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToRegularSpin<SpinResponse>>("Stop", "RegularSpin")));

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("RegularSpinToIdle"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")));

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToScatterWorker"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")));

			// A state controller, not a transition. The end-of-free-spins chain is tied to the
			// state named EndOfFreeSpins and is exposed as IStateMachineStateController.
			builder.RegisterType<WorkerStateMachineController>()
				.As<IStateMachineStateController>()
				.InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("EndFreeSpinsCompositeWorker"))
				.WithParameter(TypedParameter.From("EndOfFreeSpins"));

			builder.RegisterType<WorkerTransitionController>()
					.As<ITransitionController>()
					.InstancePerLifetimeScope()
					.WithParameter(ResolvedParameter.ForNamed<IWorker>("FsSlotStart"))
					.WithParameter(TypedParameter.From(TransitionIndex.FromType<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest")));

			builder.RegisterType<WorkerTransitionController>()
					.As<ITransitionController>()
					.InstancePerLifetimeScope()
					.WithParameter(ResolvedParameter.ForNamed<IWorker>("BeginFreeSpinsCompositeWorker"))
					.WithParameter(TypedParameter.From(TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")));

			builder.RegisterType<WorkerTransitionController>()
					.As<ITransitionController>()
					.InstancePerLifetimeScope()
					.WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
					.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")));

			builder.RegisterType<WorkerTransitionController>()
					.As<ITransitionController>()
					.InstancePerLifetimeScope()
					.WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToFreeSpinsCompositeWorker"))
					.WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")));
			// The recovery chain runs when the game starts directly into FreeSpinRecovery.
			builder.RegisterType<WorkerTransitionController>()
					.As<ITransitionController>()
					.InstancePerLifetimeScope()
					.WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinCompositeRecoveryWorker"))
					.WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")));
		}

		/// <summary>
		/// Anticipation wiring. The controller and the reel anticipator factory both get the
		/// anticipated icon ids from the icons config.
		/// </summary>
		private void RegisterAnticipation(ContainerBuilder builder)
		{
			builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
			builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
			// The ResolvedParameter matches any constructor parameter of type IList<int> and
			// supplies AnticipatedIcons for it. If the constructor has more than one such
			// parameter, all of them receive that same list.
			builder.RegisterType<AnticipationController>()
				.As<IAnticipationController>()
				.WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>), (p, c) => c.Resolve<Slot408IconsConfig>().AnticipatedIcons))
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot408AnticipatorFactory>()
				.As<IReelAnticipatorFactory>()
				.WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>), (p, c) => c.Resolve<Slot408IconsConfig>().AnticipatedIcons))
				.InstancePerLifetimeScope();
		}

		/// <summary>
		/// Adds the shared fast spin module, then the Slot408 data, configuration and button
		/// visibility types under their base services. The button component gets the holder name as
		/// a typed string parameter.
		/// </summary>
		private static void RegisterFastSpin(ContainerBuilder builder)
		{
			builder.RegisterModule<FastSpinMaasModule>();
			builder.RegisterType<Slot408FastSpinDataProvider>().As<FastSpinDataProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408FastSpinConfigurationProvider>().As<IFastSpinConfigurationProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot408DefaultFastSpinButtonVisibilityComponent>()
				.As<DefaultFastSpinButtonVisibilityComponent>()
				.WithParameter(TypedParameter.From("fastspin_holder"))
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot390ReelsIdleComponent>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// The sound component takes the slot state listener and three sound names. A lambda passes
		/// the literal strings in a fixed order.
		/// </summary>
		private void RegisterSounds(ContainerBuilder builder)
		{
			builder.Register(c => new Slot408SoundComponent(
				c.Resolve<SlotStateListenerComponent>(),
				"free_spins_bg",
				"reels_spin",
				"respin_background")).InstancePerLifetimeScope();
		}
	}
}
