/*
 * Configures the Autofac container for slot 390: Load first runs the base multi-engine
 * registrations, then adds feature modules, then calls private helpers that register
 * configuration, network providers, landing animators, workers, action providers, transitions,
 * cash icons, sounds and fast spin. Most services live once per lifetime scope, so a worker,
 * config section or provider resolved by name or type inside one scope is the same object in every
 * composite that uses it. Workers are registered under string names and combined into composite
 * worker trees, which WorkerTransitionController and WorkerStateMachineController registrations
 * then attach to state-machine transitions and states. Composites resolve their parts by name when
 * they are first built, so each name they use must exist in the container by then, whether it is
 * registered here or by a module added in Load.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using System.Runtime.CompilerServices;
using Autofac.Builder;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Module;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Module;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot308.Footer;
using TelmeRia.Slot.Slot.Slot310.Footer;
using TelmeRia.Slot.Slot.Slot340.Reels;
using TelmeRia.Slot.Slot.Slot354.Animations.Workers;
using TelmeRia.Slot.Slot.Slot354.Footer;
using TelmeRia.Slot.Slot.Slot377.Components;
using TelmeRia.Slot.Slot.Slot377.Conditions;
using TelmeRia.Slot.Slot.Slot377.Decorators;
using TelmeRia.Slot.Slot.Slot377.Footer;
using TelmeRia.Slot.Slot.Slot377.Icons;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones;
using TelmeRia.Slot.Slot.Slot384.Footer;
using TelmeRia.Slot.Slot.Slot390.ActionProviders;
using TelmeRia.Slot.Slot.Slot390.Api.ApiService;
using TelmeRia.Slot.Slot.Slot390.CashIcons;
using TelmeRia.Slot.Slot.Slot390.Components;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.FastSpin;
using TelmeRia.Slot.Slot.Slot390.Footer;
using TelmeRia.Slot.Slot.Slot390.Icons;
using TelmeRia.Slot.Slot.Slot390.Landing;
using TelmeRia.Slot.Slot.Slot390.Mystery;
using TelmeRia.Slot.Slot.Slot390.Module;
using TelmeRia.Slot.Slot.Slot390.Providers;
using TelmeRia.Slot.Slot.Slot390.Providers.Paytable;
using TelmeRia.Slot.Slot.Slot390.Workers;
using Monosyne;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;

namespace TelmeRia.Slot.Slot.Slot390.Module
{
	using System.Collections.Generic;
	using System.Linq;
	using Autofac;
	using System.Runtime.CompilerServices;
	using Autofac.Builder;
	using Autofac.Core;
	using TelmeRia.Core.BaseGame.GameStateMachine;
	using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
	using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
	using TelmeRia.Core.BaseGame.GenericStateMachine;
	using TelmeRia.Core.Conditions;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Core.Sounds;
	using TelmeRia.Shared;
	using TelmeRia.Shared.BootstrapperModules;
	using TelmeRia.Shared.Maas.Request.DtoConfiguration;
	using TelmeRia.Shared.OutOfcoins;
	using TelmeRia.Shared.Slot;
	using TelmeRia.Shared.Slot.AsyncCommunication.Components;
	using TelmeRia.Shared.Slot.Common.Environment;
	using TelmeRia.Shared.Slot.Components.CashIcons;
	using TelmeRia.Shared.Slot.Components.InfoTooltip;
	using TelmeRia.Shared.Slot.EnvironmentComponents;
	using TelmeRia.Shared.Slot.FastSpin.Components;
	using TelmeRia.Shared.Slot.FastSpin.Module;
	using TelmeRia.Shared.Slot.FastSpin.Provider;
	using TelmeRia.Shared.Slot.MultiEngine;
	using TelmeRia.Shared.Slot.MultiEngine.IconModel;
	using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
	using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
	using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
	using TelmeRia.Shared.Slot.SlotEventSenders;
	using TelmeRia.Shared.Slot.SoundsComponents;
	using TelmeRia.Shared.Maas.Modules;
	using TelmeRia.Shared.Maas.Providers;
	using TelmeRia.Shared.Slot.Config.NRE;
	using TelmeRia.Shared.Slot.SlotCommon;
	using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
	using TelmeRia.Shared.Slot.WorkersInfra.Workers;
	using TelmeRia.Slot;
	using TelmeRia.Slot.Actions;
	using TelmeRia.Slot.Actions.Lines;
	using TelmeRia.Slot.Components;
	using TelmeRia.Slot.Components.LandingAnimator;
	using TelmeRia.Slot.EnvironmentComponents;
	using TelmeRia.Slot.Footer;
	using TelmeRia.Slot.MultiEngine;
	using TelmeRia.Slot.MultiEngine.SlotSwitch;
	using TelmeRia.Slot.ReelNetAPI;
	using TelmeRia.Slot.RespinsSlot.Transitions;
	using TelmeRia.Slot.Slot;
	using TelmeRia.Slot.SlotCommon;
	using TelmeRia.Slot.Slot.Slot273.Icons;
	using TelmeRia.Slot.Slot.Slot307.FreeSpins;
	using TelmeRia.Slot.Slot.Slot308.Footer;
	using TelmeRia.Slot.Slot.Slot310.Footer;
	using TelmeRia.Slot.Slot.Slot340.Reels;
	using TelmeRia.Slot.Slot.Slot354.Animations.Workers;
	using TelmeRia.Slot.Slot.Slot354.Footer;
	using TelmeRia.Slot.Slot.Slot377.Components;
	using TelmeRia.Slot.Slot.Slot377.Conditions;
	using TelmeRia.Slot.Slot.Slot377.Decorators;
	using TelmeRia.Slot.Slot.Slot377.Footer;
	using TelmeRia.Slot.Slot.Slot377.Icons;
	using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones;
	using TelmeRia.Slot.Slot.Slot384.Footer;
	using TelmeRia.Slot.Slot.Slot390.ActionProviders;
	using TelmeRia.Slot.Slot.Slot390.Api.ApiService;
	using TelmeRia.Slot.Slot.Slot390.CashIcons;
	using TelmeRia.Slot.Slot.Slot390.Components;
	using TelmeRia.Slot.Slot.Slot390.Conditions;
	using TelmeRia.Slot.Slot.Slot390.Config;
	using TelmeRia.Slot.Slot.Slot390.FastSpin;
	using TelmeRia.Slot.Slot.Slot390.Footer;
	using TelmeRia.Slot.Slot.Slot390.Icons;
	using TelmeRia.Slot.Slot.Slot390.Landing;
	using TelmeRia.Slot.Slot.Slot390.MiniGame;
	using TelmeRia.Slot.Slot.Slot390.Mystery;
	using TelmeRia.Slot.Slot.Slot390.Module;
	using TelmeRia.Slot.Slot.Slot390.Providers;
	using TelmeRia.Slot.Slot.Slot390.Providers.Paytable;
	using TelmeRia.Slot.Slot.Slot390.StartGame;
	using TelmeRia.Slot.Slot.Slot390.Workers;
	using Monosyne;
	using Monosyne.Scene;
	using Monosyne.Tools.UpdateSys;
	using Slots.Common.FastSpin.Configuration;
	using TelmeRia.Slot.Slot.Slot370.ErrorHandling;

	/// <summary>
	/// Container module for slot 390 that extends the multi-engine base module; everything it adds
	/// runs after the base registrations, so for a service registered twice, the later registration
	/// here is the default that a single Resolve returns.
	/// </summary>
	public class Slot390BuilderModule : MultiEngineComponentsBuilderModule
	{
		/// <summary>
		/// Runs base.Load first so that the slot-specific registrations below come later and take
		/// precedence over any base registration of the same service; the helper calls only add
		/// registrations, so their relative order matters only where two of them register the same
		/// service.
		/// </summary>
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);
			builder.RegisterModule<MaasCommonSlotBuilderModule>();
			builder.RegisterModule<Slot390MaasModule>();
			// The popup-closing module is built with the FullFlow structure type, and that value
			// is fixed when the container is configured.
			builder.RegisterModule(new DynamicCloseStartSlotPopupModule(StartSlotClosingStructureType.FullFlow));
			// Supplies the slot 390 validator for the start-slot popup, one per lifetime scope.
			builder.RegisterType<Slot390StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();
			builder.RegisterModule<PaytableModule>();
			builder.RegisterModule<Slot390FreeSpinsModule>();
			builder.RegisterModule<Slot390StateMachineModule>();
			builder.RegisterModule<TelmeRia.Slot.Slot.Slot390.Model.Slot390FlyIconsModule>();
			// ExternallyOwned means the container never disposes these paytable controllers;
			// whoever resolves one must release it, and with no lifetime given, each resolve
			// creates a new instance.
			builder.RegisterType<DynamicPaytablePopupWithCloseSoundController<DynamicPaytablePopupWithArrowSounds>>().As<PaytablePopupController>().ExternallyOwned();
			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
			builder.RegisterModule<Slot390ReSpinsModule>();
			builder.RegisterModule<Slot390JackpotModule>();
			builder.RegisterModule<Slot390FakeReelsModule>();
			// The helpers below only add registrations; nothing is resolved until the container is
			// built and a service is requested, so the order of these calls does not change which
			// objects get created.
			RegisterConfiguration(builder);
			RegisterProviders(builder);
			RegisterLandingAnimators(builder);
			RegisterWorkers(builder);
			RegisterActionProviders(builder);
			RegisterIconOrdering(builder);
			RegisterTransitions(builder);
			RegisterMiniGameControllers(builder);
			RegisterCashIcons(builder);
			RegisterImmediatelyStop(builder);
			RegisterSounds(builder);
			RegisterFastSpin(builder);
			builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
			// TypedParameter.From supplies the string "tooltip_btn" to the tooltip component's
			// constructor parameter of type string.
			builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("tooltip_btn"));
			builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
			builder.RegisterType<LevelExperienceComponent>().InstancePerLifetimeScope();
			builder.RegisterType<RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();
			builder.RegisterType<UpdateComponent>().InstancePerLifetimeScope();
			// Every ISpinRequestor<SpinResponse> resolved from this container is wrapped in the
			// Slot377 multi-engine decorator, so callers receive the decorator rather than the
			// inner requestor.
			builder.RegisterDecorator<Slot377MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
			builder.RegisterType<Slot390ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

			// Exposes the multi-reel engine as an IUpdatable; SingleInstance means the delegate
			// runs once and the first resolved engine is cached for the whole container, even when
			// later requests come from child scopes.
			builder.Register(c => c.Resolve<IMultiReelEngine>()).SingleInstance().As<IUpdatable>();
			builder.RegisterType<Slot377TotalWinAnimationComponent>().InstancePerLifetimeScope();


			// The footer uses the generic footer-with-state-machine type closed over Slot390Footer
			// and stands in for FooterComponent in this scope.
			builder.RegisterType<Slot390FooterWithGameStateMachineWithText<Slot390Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

			// Replaces the default icon model with the multi-engine variant for anyone who
			// resolves DefaultIconModelComponent.
			builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

			builder.RegisterType<MultiModeSwitcherInitComponent>().InstancePerLifetimeScope();

			builder.RegisterType<Slot370ErrorHandler>().InstancePerLifetimeScope();

			// One switcher instance per scope answers to its concrete type and to both switcher
			// abstractions, so state set through one service is seen through the others.
			builder.RegisterType<DefaultMultiModeSlotSwitcher>().AsSelf().As<MultiModeSlotSwitcherBase>().As<IMultiModeSlotSwitcher>().InstancePerLifetimeScope();


			builder.RegisterType<Slot273IconsSwitcher>().InstancePerLifetimeScope();

			// Builds the worker used after a regular spin stops: win lines, footer update and
			// fly-icons are grouped in a parallel composite, followed in series by
			// MiniGameCompositeWorker wrapped with the IsMiniGame condition. Because the named
			// workers are per scope, these are the same instances that StopToIdleWorker and
			// MiniGameCompositeWorker also contain.
			builder.Register(c => new CompositeSeriesWorker(
				new CompositeParallelWorker(
					c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
					c.ResolveNamed<IWorker>("UpdateFooterWorker"),
					c.ResolveNamed<IWorker>("FlyIconsWorker")
				),
				new SingleConditionalWorker(c.ResolveNamed<IWorker>("MiniGameCompositeWorker"),
					c.Resolve<IConditionProvider>(),Slot390Constants.IsMiniGame)
			)).InstancePerLifetimeScope().Named<IWorker>("PostSlotStopWorker");

			// Binds PostSlotStopWorker to the RegularSpin to Idle transition;
			// ResolvedParameter.ForNamed picks the named worker, and TransitionIndex identifies
			// the transition by its type and its from and to state names.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("PostSlotStopWorker"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
				.InstancePerLifetimeScope();

			// The mystery replacer and reveal controller are scoped, so every consumer in a slot
			// session shares one instance of each.
			builder.RegisterType<Slot390MysteryIconReplacer>().As<ISlot390MysteryIconReplacer>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390MysteryRevealController>().As<ISlot390MysteryRevealController>().InstancePerLifetimeScope();

			// Substitutes the slot 390 listener wherever SpinGameLogicComponentListener is
			// requested.
			builder.RegisterType<Slot390SpinGameLogicComponentListener>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
		}

		private void RegisterReelEngine(ContainerBuilder builder)
		{
			builder.Register(c => c.Resolve<IMultiReelEngine>()).SingleInstance().As<IUpdatable>();

			builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
			builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the cash icon component, its controller and the value and paytable providers
		/// it works with.
		/// </summary>
		private void RegisterCashIcons(ContainerBuilder builder)
		{
			// The scatter list is the Union of base-game and respin scatter ids, which drops
			// duplicates and keeps first-seen order; for example, {10, 11} and {11, 12} give [10,
			// 11, 12]. Both lookups resolve the same scoped icons config.
			builder.Register(c =>
					new CashIconsComponent(c.Resolve<ICashIconsController>(), c.Resolve<Slot390IconsConfig>().BgScatterIconIds.Union(c.Resolve<Slot390IconsConfig>().RsScatterIconIds).ToList()))
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot390MaasPayTableProvider>().As<ISlot390MaasPayTableProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390CashIconController>().As<ICashIconsController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390ChipsValueProvider>().As<ISlot390ChipsValueProvider>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Mini-game controllers are externally owned and created fresh on every resolve, so their
		/// callers are responsible for disposing them.
		/// </summary>
		private void RegisterMiniGameControllers(ContainerBuilder builder)
		{
			builder.RegisterType<Slot390StartMiniGameController>().ExternallyOwned();
			builder.RegisterType<Slot390MiniGameSelectorPopupController<Slot390MiniGamePopup>>().ExternallyOwned();
			builder.RegisterType<Slot390PlanetRespinsPopupController<Slot390PlanetRespinsPopup>>().ExternallyOwned();
		}

		/// <summary>
		/// Registers every worker under a string name; composites below fetch their parts by these
		/// names when they are built.
		/// </summary>
		private void RegisterWorkers(ContainerBuilder builder)
		{
			// ResolvedParameter.ForKeyed with a string key finds registrations made with Named,
			// because Autofac stores names as string keys; here it picks the StartRegularSpin
			// action provider.
			builder.RegisterType<SlotActionWorker>().Named<IWorker>("SlotStart").InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartRegularSpin"));
			// Same worker type as SlotStart, but given the StartFreeSpin provider, which differs
			// only in using the free-spins sound model.
			builder.RegisterType<SlotActionWorker>().Named<IWorker>("FsSlotStart").InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartFreeSpin"));
			
            builder.RegisterType<Slot390UpdateFooterWorker>().Named<IWorker>("UpdateFooterWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot390WinLinesWorker>().Named<IWorker>("WinLinesAnimationWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot390MiniGameWorker>().Named<IWorker>("MiniGameWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot390BeginFreeSpinsWorker>().Named<IWorker>("BeginFreeSpinsWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot390EndFreeSpinsWorker>().Named<IWorker>("FreeSpinsEndWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot390FreeSpinsIconReplacerWorker>().Named<IWorker>("FreeSpinsIconsReplacer").InstancePerLifetimeScope();
            builder.RegisterType<Slot390FsCounterUpdateWorker>().Named<IWorker>("FsCounterUpdateWorker").InstancePerLifetimeScope();
            // ScatterCompositeWorker runs the trigger-free-spins popup worker, then
            // FsCounterUpdateWorker wrapped with the IsFsReTrigger condition; the popup worker
            // name is not registered in this class and must exist in the container when this
            // composite is built.
            builder.Register(c => new CompositeSeriesWorker(c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("FsCounterUpdateWorker"),
                        c.Resolve<IConditionProvider>(),
                        Slot390Constants.IsFsReTrigger)))
                .Named<IWorker>("ScatterCompositeWorker")
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot390UpdateBowlsWorker>().Named<IWorker>("UpdateBowlsWorker").InstancePerLifetimeScope();
            builder.RegisterType<Slot390FlyIconsWorker>().Named<IWorker>("FlyIconsWorker").InstancePerLifetimeScope();
            // InitToIdle runs bowl updates first, then MiniGameWorker under IsMiniGame, then
            // BeginFreeSpinsCompositeWorker under the key "IsFreeSpinsStart", which is passed as a
            // literal rather than as a Slot390Constants member, so it must match the registered
            // condition name exactly.
            builder.Register(c =>
                new CompositeSeriesWorker(c.ResolveNamed<IWorker>("UpdateBowlsWorker"),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("MiniGameWorker"),
                        c.Resolve<IConditionProvider>(),
                        Slot390Constants.IsMiniGame),
                    new SingleConditionalWorker(c.ResolveNamed<IWorker>("BeginFreeSpinsCompositeWorker"),
                        c.Resolve<IConditionProvider>(),
                        "IsFreeSpinsStart"))
            ).Named<IWorker>("InitToIdle").InstancePerLifetimeScope();
            
            // MiniGameCompositeWorker is a series of footer-to-busy-stop, a DelayWorker driven by
            // the frame pulse with the value 1200, the extra-win worker under IsExtraWin,
            // StopToIdleWorker, MiniGameWorker, the free-spins start composite under
            // IsFreeSpinsStart, and finally footer-to-busy-spin. Several of these names, such as
            // ExtraWin and the two Footer_UpdateState workers, are not registered in this class.
            builder.Register(c => new CompositeSeriesWorker(
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                , new DelayWorker(c.Resolve<IFramePulse>(), 1200),
                new SingleConditionalWorker(c.ResolveNamed<IWorker>("ExtraWin"), c.Resolve<IConditionProvider>(), "IsExtraWin"),
                c.ResolveNamed<IWorker>("StopToIdleWorker"),
                c.ResolveNamed<IWorker>("MiniGameWorker"),
                new SingleConditionalWorker(c.ResolveNamed<IWorker>("BeginFreeSpinsCompositeWorker"), c.Resolve<IConditionProvider>(), "IsFreeSpinsStart"),
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin")
            )).Named<IWorker>("MiniGameCompositeWorker").InstancePerLifetimeScope();

            // The stop worker gets the action provider keyed by SpinType.Regular, which is the
            // RegularStopActionProvider registration that uses the regular sound model.
            builder.RegisterType<Slot354SlotStopWorker>().Named<IWorker>("SlotStopRegular")
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.Regular))
                .InstancePerLifetimeScope();

            // FreeSpinRecoveryWorker and BeginFreeSpinsCompositeWorker are built from the same two
            // named workers; since those are per-scope, both composites drive one
            // BeginFreeSpinsWorker and one UpdateFooterWorker instance.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("BeginFreeSpinsWorker"),
                c.ResolveNamed<IWorker>("UpdateFooterWorker")
            )).Named<IWorker>("FreeSpinRecoveryWorker").InstancePerLifetimeScope();

            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("BeginFreeSpinsWorker"),
                c.ResolveNamed<IWorker>("UpdateFooterWorker")
            )).Named<IWorker>("BeginFreeSpinsCompositeWorker").InstancePerLifetimeScope();

             // Free-spins ending order: footer to busy-stop, icon replacement, footer update in
             // parallel with win lines, the end popup, the end-of-free-spins worker, extra win
             // under IsExtraWin, then footer to idle-spin.
             builder.Register(c => new CompositeSeriesWorker(c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                c.ResolveNamed<IWorker>("FreeSpinsIconsReplacer"),
                new CompositeParallelWorker(c.ResolveNamed<IWorker>("UpdateFooterWorker"),
                    c.ResolveNamed<IWorker>("WinLinesAnimationWorker")),
                c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                c.ResolveNamed<IWorker>("FreeSpinsEndWorker"),
                new SingleConditionalWorker(c.ResolveNamed<IWorker>("ExtraWin"), c.Resolve<IConditionProvider>(), "IsExtraWin"),
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin")
            )).Named<IWorker>("EndFreeSpinsCompositeWorker").InstancePerLifetimeScope();

			// StopToIdleWorker replaces free-spin icons, then runs win lines and footer update in
			// parallel, then fly-icons; it is reused by several transitions and by
			// MiniGameCompositeWorker.
			builder.Register(c => new CompositeSeriesWorker(c.ResolveNamed<IWorker>("FreeSpinsIconsReplacer"),
				new CompositeParallelWorker(c.ResolveNamed<IWorker>("WinLinesAnimationWorker"), c.ResolveNamed<IWorker>("UpdateFooterWorker")),
				c.ResolveNamed<IWorker>("FlyIconsWorker"))).Named<IWorker>("StopToIdleWorker").InstancePerLifetimeScope();

			 // CompositeSlotStop chains the regular stop worker with StopToIdleWorker in series.
			 builder.Register(c => new CompositeSeriesWorker(c.ResolveNamed<IWorker>("SlotStopRegular"),
                                                             c.ResolveNamed<IWorker>("StopToIdleWorker"))).Named<IWorker>("CompositeSlotStop").InstancePerLifetimeScope();
        }

		/// <summary>
		/// Each WorkerTransitionController is a separate registration of ITransitionController;
		/// Autofac keeps all of them, so resolving IEnumerable&lt;ITransitionController&gt; yields
		/// one controller per transition below, while a single Resolve returns only the last one.
		/// </summary>
		private void RegisterTransitions(ContainerBuilder builder)
		{
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("InitToIdle"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToIdle<SpinResponse>>("InitGame", "Idle")))
				.InstancePerLifetimeScope();

			// The conditional InitGame to MiniGame transition reuses the InitToIdle worker tree,
			// so loading into a mini game performs the same start-up steps as loading into idle.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("InitToIdle"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalTransition>("InitGame", Slot390Constants.MiniGame)))
				.InstancePerLifetimeScope();

			// The four MakeRequest to Stop registrations differ only in transition type (regular
			// spin, scatter, free spin, begin respins), and all of them run the same
			// SlotStopRegular worker.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStopRegular"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();
			
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStopRegular"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
				.InstancePerLifetimeScope();

            // The spin-start transitions pair Idle with the regular SlotStart worker and FreeSpin
            // with FsSlotStart, so the only difference between them is the sound model passed to
            // the start action provider.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<IdleToMakeRequest>("Idle", "MakeRequest")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FsSlotStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest")))
                .InstancePerLifetimeScope();
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStopRegular"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Unlike the transitions, this attaches a worker to a state: the EndOfFreeSpins state
            // name is passed as a string and the free-spins ending composite runs for that state.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndFreeSpinsCompositeWorker"))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .InstancePerLifetimeScope();
            
            // After a stop, the conditional transition into the mini-game state runs
            // MiniGameCompositeWorker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("MiniGameCompositeWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalTransition>("Stop", Slot390Constants.MiniGame)))
                .InstancePerLifetimeScope();

			// Restoring an interrupted free-spins session at start-up uses the recovery composite:
			// begin free spins, then update the footer.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinRecoveryWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();

			// Stop to Scatter and Stop to FreeSpin both run StopToIdleWorker, so win presentation
			// after a stop is the same whichever state follows.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToIdleWorker"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
				.InstancePerLifetimeScope();
			
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToIdleWorker"))
				.WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
				.InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStopRegular"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }

		private void RegisterImmediatelyStop(ContainerBuilder builder)
		{
			// The immediate-stop provider receives the free-spins named sound model through its
			// constructor.
			builder.RegisterType<Slot390ImmediatelyStopProvider>().As<IImmediatelyStopProvider>().WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds")).InstancePerLifetimeScope();
		}

		private void RegisterActionProviders(ContainerBuilder builder)
		{
			// This registration is exposed both as the win-line action provider and as
			// ISlot390WinLineCustomProvider, built with the regular sound model.
			builder.RegisterType<Slot390RegularSpinNoWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>().As<ISlot390WinLineCustomProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            // A second registration of the same type with the free-spins sound model; both are
            // returned when all ISlotActionProvider<WinLineActionType> are requested, and this
            // later one is what a single resolve returns, while ISlot390WinLineCustomProvider
            // still resolves to the regular-sound instance.
            builder.RegisterType<Slot390RegularSpinNoWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

			// Both stop providers share the name "RegularStopActionProvider" but differ in key:
			// SpinType.Regular gets regular sounds and SpinType.Free gets free-spin sounds. With
			// no lifetime given, each resolve creates a new instance, and resolving by the shared
			// name returns the later, free-spin registration.
			builder.RegisterType<Slot390RegularStopActionProvider>().Named<ISlotActionProvider>("RegularStopActionProvider").Keyed<ISlotActionProvider>(SpinType.Regular)
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));

            builder.RegisterType<Slot390RegularStopActionProvider>().Named<ISlotActionProvider>("RegularStopActionProvider").Keyed<ISlotActionProvider>(SpinType.Free)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"));

			// The same start provider type is registered under two names, differing only in sound
			// model; SlotStart and FsSlotStart pick them by those names.
			builder.RegisterType<Slot390StartRegularSpinActionProvider>().Named<ISlotActionProvider>("StartRegularSpin").InstancePerLifetimeScope()
				.WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));
            builder.RegisterType<Slot390StartRegularSpinActionProvider>().Named<ISlotActionProvider>("StartFreeSpin").InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"));
        }

		/// <summary>
		/// Network-facing providers: route and response providers for start game, spin, mini game,
		/// free spin and respin, plus helpers for mystery icons, tokens, milestones and played win
		/// lines.
		/// </summary>
		private static void RegisterProviders(ContainerBuilder builder)
		{
			// The request DTO configuration is the one service in this helper that lives for the
			// whole container rather than per scope.
			builder.RegisterType<Slot390MaasRequestDtoConfiguration>().As<IMaasRequestDtoConfiguration>().SingleInstance();
			builder.RegisterType<Slot390StartGameRouteProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390StartGameResponseProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot390MaasSpinRouteProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390MaasSpinResponseProvider>().InstancePerLifetimeScope();
			// The provider registrar is exposed as IProviderRegistrar, one per scope.
			builder.RegisterType<Slot390MaasProviderRegistrar>().As<IProviderRegistrar>().InstancePerLifetimeScope();

			builder.RegisterType<Slot390MiniGameRouteProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot390MiniGameUserSelectionProvider>().As<ISlot390MiniGameUserSelectionProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot390MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot390MaasReSpinRouteProvider>().InstancePerLifetimeScope();

			builder.RegisterType<DefaultSlotMysteryIconProvider>().As<ISlotMysteryIconProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot384TokenProvider>().InstancePerLifetimeScope();

			builder.RegisterType<Slot390MilestoneConverter>().As<ISlot390MilestoneConverter>().InstancePerLifetimeScope();

			builder.RegisterType<Slot390WinLinesPlayedProvider>().As<ISlot390WinLinesPlayedProvider>().InstancePerLifetimeScope();
		}

        private static void RegisterConfiguration(ContainerBuilder builder) {
            // Loads the slot 390 config once per lifetime scope using the current slot id; the
            // section registrations below all read from this one instance, so they stay consistent
            // with each other.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot390MainConfig>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();

            // OnActivated calls PostConstruction after the constructor and property injection
            // finish and before the instance is handed to the requester.
            builder.RegisterType<Slot390SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());
            builder.Register(c => c.Resolve<Slot390MainConfig>().ParamsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot390MainConfig>().IconsConfig).InstancePerLifetimeScope();
            // The switcher section is registered as its own type and as two interfaces; within a
            // scope all three names give the same object, because the delegate result is cached
            // per scope.
            builder.Register(c => c.Resolve<Slot390MainConfig>().SwitcherConfig).As<IDefaultSwitcherConfig>()
                .AsSelf()
                .As<ISlot390SwitcherConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot390MainConfig>().JackpotConfig).InstancePerLifetimeScope();
        }

		private void RegisterIconOrdering(ContainerBuilder builder)
		{
			// Draw order is taken from the PriorityIconIds list in the icons config.
			builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<Slot390IconsConfig>().PriorityIconIds)).InstancePerLifetimeScope();
		}

		private void RegisterLandingAnimators(ContainerBuilder builder)
		{
			// Landed-icon ids are the union of free-spin, base scatter and mystery icon ids with
			// duplicates removed, turned into an array; "anim" and "anticipation" are passed as
			// the two string arguments.
			builder.Register(c =>
					new LandedIconComponent(c.Resolve<Slot390IconsConfig>().FreeSpinIcons.Union(c.Resolve<Slot390IconsConfig>().BgScatterIconIds).Union(c.Resolve<Slot390IconsConfig>().MysteryIcons).ToArray(),"anim", "anticipation"))
				.InstancePerLifetimeScope();
			// Two landing animators are registered as ILandingAnimator with different arguments:
			// this one for free-spin icons with the list {0, 1}, the count 3 and five 1s, and the
			// next one for base scatter icons with {0}, 1 and five 4s. Both registrations are
			// kept, so an IEnumerable<ILandingAnimator> holds both.
			builder.Register(c =>
					new Slot390LandingAnimationComponent(c.Resolve<IConditionProvider>(), new List<int> { 0, 1 }, true, 3,
						new[] { 1, 1, 1, 1, 1 }, c.Resolve<Slot390IconsConfig>().FreeSpinIcons.ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();
			builder.Register(c =>
					new Slot390LandingAnimationComponent(c.Resolve<IConditionProvider>(), new List<int> { 0 }, true, 1,
						new[] { 4, 4, 4, 4, 4 },
						c.Resolve<Slot390IconsConfig>().BgScatterIconIds.ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();

			// The composite landing animator and the after-stop delay component are both created
			// once per scope.
			builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<AfterStopDelayComponent>().InstancePerLifetimeScope();
		}

		private void RegisterSounds(ContainerBuilder builder)
		{
			// The slot sound component receives the state listener and three string arguments:
			// "free_spins_bg", "reels_spin" and "re_spins_bg".
			builder.Register(c => new Slot390SoundComoponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin", "re_spins_bg")).InstancePerLifetimeScope();
			builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the fast-spin module first, then slot 390 replacements for its data provider,
		/// its configuration provider and the button visibility component; being registered later,
		/// these win for single resolution over the same services from the module.
		/// </summary>
		private static void RegisterFastSpin(ContainerBuilder builder)
		{
			builder.RegisterModule<FastSpinMaasModule>();
			builder.RegisterType<Slot390FastSpinDataProvider>().As<FastSpinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot390FastSpinConfigurationProvider>().As<IFastSpinConfigurationProvider>().InstancePerLifetimeScope();
			// The string "fastspin_holder" goes to the visibility component's string constructor
			// parameter, and the component is exposed as DefaultFastSpinButtonVisibilityComponent.
			builder.RegisterType<Slot390DefaultFastSpinButtonVisibilityComponent>().InstancePerLifetimeScope().WithParameter(TypedParameter.From("fastspin_holder")).As<DefaultFastSpinButtonVisibilityComponent>();
			builder.RegisterType<Slot390ReelsIdleComponent>().InstancePerLifetimeScope();
		}
	}
}
