/*
 * Builds the dependency container for one multi-engine slot game on Autofac. It runs the inherited
 * registrations first, then adds feature modules, the game's loaded config and its sections, reel,
 * footer, sound, feature-bet and landing-animation components, and finally state-machine
 * controllers tied to named workers. Almost everything lives once per lifetime scope, so
 * components resolved in the same scope share one config, one worker and one slot-params object.
 * The controllers find their workers by name only when they are resolved, so the order of the
 * helper calls at the end does not matter for those lookups.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot240.FreeSpins;
using TelmeRia.Slot.Slot.Slot261.Animations;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot273;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;
using TelmeRia.Slot.Slot.Slot273.FreeSpins;
using TelmeRia.Slot.Slot.Slot273.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot283.Animations;
using TelmeRia.Slot.Slot.Slot283.Bonus;
using TelmeRia.Slot.Slot.Slot283.Configs;
using TelmeRia.Slot.Slot.Slot283.FeatureBet;
using TelmeRia.Slot.Slot.Slot283.IconRemover;
using TelmeRia.Slot.Slot.Slot283.Modules;
using TelmeRia.Slot.Slot.Slot283.Workers;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.ExternalBonus;
using Slots.Common.Utils;
using MultiplierIndicator = TelmeRia.Slot.Slot.Slot283.MultiplierIndicator;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
	/// <summary>
	/// Autofac module for the game; the two virtual helpers let a subclass swap the jackpot or
	/// background wiring without repeating the rest of Load.
	/// </summary>
	public class Slot283BuilderModule : MultiEngineComponentsBuilderModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			// Runs first, so for single resolution any service this method registers again after
			// the base defaults wins under Autofac's last-registration rule.
			base.Load(builder);

			builder.RegisterModule<PaytableModule>();

			builder.RegisterModule<FreeSpinPopupsCommonModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();

			builder.RegisterModule<Slot283FreeSpinsModule>();
			builder.RegisterModule<Slot283ReTriggerModule>();

			builder.RegisterModule<Slot283StateMachineModule>();
			builder.RegisterModule<Slot283FakeReelsModule>();
			builder.RegisterModule<Slot283BonusModule>();

			builder.RegisterModule<ModifiableProvidersRegistrarModule>();


			// The bonus adapter module is closed over SpinResponse, the same response type used by
			// the spin requestor and the state-machine transitions below.
			builder.RegisterModule(new ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>());
			builder.RegisterType<Slot283MultiEngineIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();

			builder.RegisterType<ResponseConverter>().InstancePerLifetimeScope();
			// CurrentSlotId is read when GameInfo is first resolved in a scope, not when the
			// container is built.
			builder.Register((c) =>  new ReplaceWithCommonClasses.GameInfo(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
				.InstancePerLifetimeScope();

			// The custom config is loaded once per lifetime scope; every section registration
			// below resolves this same instance rather than loading the config again.
			builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot283Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();

			// Both registrars are kept: resolving a collection of IConditionRegistrar returns
			// both, while a single resolve returns the later one.
			builder.RegisterType<Slot273ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
			builder.RegisterType<Slot283ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

			// The bonus game type is set on the module instance before it is registered, so the
			// module's own Load sees it.
			builder.RegisterModule(new DefaultBonusGameTypeModifierModule {BonusGameType = ExternalBonusGameType.Slot223 });

			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

			builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
			// A factory lambda is used because the constructor takes a literal argument that
			// Autofac could not supply by itself.
			builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
			builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int> { 1 })).InstancePerLifetimeScope();

			builder.RegisterType<ResponseValidatorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot270ResponseValidator>().As<IResponseValidator>().InstancePerLifetimeScope();

			builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
			// Consumers asking for ISpinRequestor<SpinResponse> get the decorator, which Autofac
			// builds around the SpinRequestor instance registered just above.
			builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

			builder.RegisterType<Slot283IconCorrector>().InstancePerLifetimeScope();
			// Slot params are built from the condition provider, the free-spin and regular configs
			// and the icon corrector; the landing animators below read scatter and bonus icons
			// from this object.
			builder.Register(c => PostConstructionFactory.Create(() => new Slot283SlotParams(
								c.Resolve<IConditionProvider>(),
								c.Resolve<Slot273FreeSpinsConfig>(),
								c.Resolve<Slot273RegularConfig>(),
								c.Resolve<Slot283IconCorrector>())))
				.As<IGraphicsSlotParams>()
				.InstancePerLifetimeScope();

			// Each config section is registered under the static type of its property, so a
			// consumer can depend on one section without the whole config.
			builder.Register(c => c.Resolve<Slot283Config>().Regular)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot283Config>().FreeSpins)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot283Config>().ScatterGame)
				.InstancePerLifetimeScope();

			// One section object is exposed as two indicator-config interfaces and as itself; all
			// three resolve to the same per-scope instance.
			builder
				.Register(c => c.Resolve<Slot283Config>().Switcher)
				.As<ISlot273FeatureBetIndicatorConfig>()
				.As<ISlot273IndicatorStatesConfig>()
				.AsSelf()
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot283Config>().JackpotConfig).As<IJackpotConfig>().InstancePerLifetimeScope();
			builder.Register(c => c.Resolve<Slot283Config>().SubstituteConfig).InstancePerLifetimeScope();
			// Scatter icon indexes are taken from IGraphicsSlotParams and mapped to their
			// IconIndex values, so this animator cannot be built until the slot params above can
			// be resolved.
			builder
				.Register(
					c =>
						new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
							new[] {0, 1, 2, 3}, false, 3, new[] {1, 1, 1, 1, 1},
							c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();

			// A second ILandingAnimator registration that runs the same mapping over the bonus
			// icons; both animators remain available when the service is resolved as a collection.
			builder
				.Register(
					c =>
						new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] {0}, false, 1, new[] { 4,4,4,4,4 },
							c.Resolve<IGraphicsSlotParams>().BonusIcons.ToConvertedList(i => i.IconIndex).ToArray()))
				.As<ILandingAnimator>()
				.InstancePerLifetimeScope();

			// Landing icons come from the free-spins config section; the two strings are passed
			// unchanged to the component.
			builder.Register(c => new LandedIconComponent(c.Resolve<Slot273FreeSpinsConfig>().LandingIcons, "anim",
				"anticipation")).InstancePerLifetimeScope();
			builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

			builder.RegisterType<FooterWithGameStateMachine<FooterWithFsModeConfiguration>>().As<FooterComponent>().InstancePerLifetimeScope();

			builder.RegisterType<Slot283FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

			builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>()
					.As<DefaultIconModelComponent>()
					.InstancePerLifetimeScope();

			builder.RegisterType<Slot283InfoTooltipComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot283SoundComponent>().InstancePerLifetimeScope();

			builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

			// One Slot221BetManager instance per scope serves both feature-manager base types and
			// its own type, so feature-bet state is shared by every consumer.
			builder.RegisterType<Slot221BetManager>()
				   .As<FeatureBetFeatureManager>().As<GameFeatureManager>()
				   .AsSelf()
				   .InstancePerLifetimeScope();

			builder.RegisterType<Slot283ScatterGameSelectorComponent>().InstancePerLifetimeScope();

		    builder.RegisterType<Slot273FeatureBetPanelController>().InstancePerLifetimeScope();

		    builder.RegisterType<FeatureBetMultiplierDataProvider>()
		           .As<IMultiplierDataProvider>().InstancePerLifetimeScope();

		    builder.RegisterType<Slot283FeatureBetComponent>().InstancePerLifetimeScope();

		    builder.RegisterType<ProgressController<Slot237ProgressData>>().As<IProgressController>().InstancePerLifetimeScope();

		    builder.RegisterType<Slot237ProgressDataProvider>().As<IProgressDataProvider<Slot237ProgressData>>().InstancePerLifetimeScope();

			builder.RegisterType<Slot283SwitcherComponent>().InstancePerLifetimeScope();

			builder.RegisterType<Slot273SlotSwitcher>().InstancePerLifetimeScope();

			builder.RegisterType<Slot273FreeSpinsCounterSwitchController>().InstancePerLifetimeScope();

			builder.RegisterType<Slot273FreeSpinsAccumulatorComponent>().InstancePerLifetimeScope();

			builder.RegisterType<Slot273FreeSpinsAccumulatorController>().InstancePerLifetimeScope();

			builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();

			builder.RegisterType<ConditionalRandomSlotSoundComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

			// InstancePerDependency gives every consumer its own indicator, unlike the per-scope
			// sharing used elsewhere in this module.
			builder.RegisterType<Slot283MultiplierIndicator>().As<MultiplierIndicator.ISlotMultiplierIndicatorStateSwitcher>().InstancePerDependency();

			builder.RegisterType<Slot283RegularSpinAnimationComponent>()
				.As<RegularSpinAnimationComponent>()
				.As<ISlotActionProvider>()
				.AsSelf()
				.InstancePerLifetimeScope();

			// The keyed lookup pulls the sound model registered under "RegularSounds"; Autofac
			// names are string keys, so this finds the same registration as the ForNamed lookup
			// used by the stop worker.
			builder.RegisterType<Slot261AutoSpinLineActionProvider>()
				.As<ISlotActionProvider<WinLineActionType>>()
				.AsSelf()
				.WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
				.InstancePerLifetimeScope();

			builder.RegisterType<InitialReelsSetter>().As<IInitialReelsSetter>().InstancePerLifetimeScope();

			builder.RegisterType<Slot283DiamondObjectLoader>().InstancePerLifetimeScope();
			builder.RegisterType<Slot283BeforeBonusAnimationController>().InstancePerLifetimeScope();
		    builder.RegisterType<Slot283EngineIndexDataProvider>().As<ISlot283EngineIndexDataProvider>().InstancePerLifetimeScope();
		    builder.RegisterType<Slot283IconsSubstituter>().InstancePerLifetimeScope();

			// The helper calls come after the main registrations; because named workers are looked
			// up at resolve time, their order does not change which worker a controller receives.
			RegisterBackground(builder);

			RegisterJackpots(builder);

			RegisterStmControllers(builder);
			RegisterWorkers(builder);
        }

		protected virtual void RegisterJackpots(ContainerBuilder builder)
		{
			// The jackpot component takes a literal index array together with the jackpot config
			// and the generic game state machine resolved from the container.
			builder.Register(c => new Slot283JackpotComponent(new[] { 0, 1, 2, 3, 4 }, c.Resolve<IJackpotConfig>(), c.Resolve<Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>()))
				.InstancePerLifetimeScope();
		}
		
        protected virtual void RegisterBackground(ContainerBuilder builder)
		{
			// All three background settings come from one Slot273SwitcherConfig instance shared in
			// the scope; the fourth argument is a literal state name.
			builder.Register(c => new CustomBackgroundComponent(c.Resolve<Slot273SwitcherConfig>().BackgroundStatesHolderName, c.Resolve<Slot273SwitcherConfig>().BackgroundDefaultState, c.Resolve<Slot273SwitcherConfig>().BackgroundFreeSpinState, "respin")).InstancePerLifetimeScope();
		}

        /// <summary>
        /// Each controller pairs a named worker with a transition or state; all four
        /// WorkerTransitionController registrations are kept and come back together only when
        /// ITransitionController is resolved as a collection.
        /// </summary>
        private void RegisterStmControllers(ContainerBuilder builder)
        {
            // The regular, scatter and free-spin stop transitions all use the "SlotStop" worker,
            // which is per scope, so they share one worker instance.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest","Stop")))
                   .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest","Stop")))
                   .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest","Stop")))
                   .InstancePerLifetimeScope();

            // The bonus stop transition uses its own worker, registered under "StopToBonus".
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToBonus"))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBonus<SpinResponse>>("MakeRequest","Stop")))
                   .InstancePerLifetimeScope();

            // TypedParameter.From with a string fills any constructor parameter of type string, so
            // a second string parameter added to this controller would also receive the state
            // name.
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("BeforeBonusAnimationsState"))
                   .WithParameter(TypedParameter.From("BeforeBonusAnimationsState"))
                   .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Workers are registered only by name, so they can be reached through the named lookups in
        /// the controllers and not as a plain IWorker.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The stop worker takes the "RegularSounds" sound model, the same keyed registration
            // the auto-spin line action provider uses.
            builder.RegisterType<Slot283SlotStopWorker>().Named<IWorker>("SlotStop")
                   .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot283StopToBonusWorker>().Named<IWorker>("StopToBonus").InstancePerLifetimeScope();
            builder.RegisterType<Slot283BeforeBonusAnimationsWorker>().Named<IWorker>("BeforeBonusAnimationsState")
                .InstancePerLifetimeScope();
        }
	}
}
