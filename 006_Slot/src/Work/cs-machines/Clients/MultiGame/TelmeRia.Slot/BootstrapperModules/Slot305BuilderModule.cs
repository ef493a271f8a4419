/*
 * Wires the Autofac container for slot 305, a multi-engine game, on top of
 * MultiEngineComponentsBuilderModule. Load calls the base first, then adds paytable, anticipation,
 * state-machine, base-game and free-spin modules plus a virtual hook for jackpot and respin
 * modules. It then registers replacements for the footer, icon model, reel engine, switcher and
 * animation services. The custom Slot305Config is loaded once per lifetime scope, and its sections
 * are exposed as separate services that the later cash-icon, landing and anticipation
 * registrations read icon ids and engine indexes from.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot242.Footer;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.ReelsEngine;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot305;
using TelmeRia.Slot.Slot.Slot305.Anticipation;
using TelmeRia.Slot.Slot.Slot305.Animations;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.Conditions;
using TelmeRia.Slot.Slot.Slot305.Footer;
using TelmeRia.Slot.Slot.Slot305.IconEnumerator;
using TelmeRia.Slot.Slot.Slot305.Modules;
using TelmeRia.Slot.Slot.Slot305.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot305.Tooltip;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot252;
using ReelsEngine.Config.SlotProcessing.NonDuplicatingIcons;
using XLog;

namespace TelmeRia.Slot.BootstrapperModules
{
	public class Slot305BuilderModule : MultiEngineComponentsBuilderModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			builder.RegisterModule<PaytableModule>();
			builder.RegisterModule<AnticipationModule>();
			builder.RegisterModule<Slot305StateMachineModule>();
			builder.RegisterModule<Slot305BaseGameModule>();
			builder.RegisterModule<Slot305FreeSpinsModule>();
			// Subclasses may override this hook; an override that does not call the base leaves
			// out the jackpot and respin modules.
			RegisterSlotSpecificModule(builder);
			
			builder.RegisterType<Slot305SlotParams>().InstancePerLifetimeScope();
			// IGraphicsSlotParams is not mapped to a type directly: the delegate passes a resolve
			// of the Slot305SlotParams registered above to PostConstructionFactory.Create, and the
			// result serves as the graphics params.
			builder.Register(c => PostConstructionFactory.Create(() => c.Resolve<Slot305SlotParams>()))
				.As<IGraphicsSlotParams>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
			    .As<DefaultIconModelComponent>().InstancePerLifetimeScope();

			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot137FooterComponent<Slot242Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot305FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
			// One scope-wide instance answers both TotalWinAnimationComponent and
			// ISlot280TotalWinAnimator.
			builder.RegisterType<Slot280TotalWinAnimationComponent>().As<TotalWinAnimationComponent>().As<ISlot280TotalWinAnimator>().InstancePerLifetimeScope();
			
			builder.RegisterType<AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
			builder.RegisterType<Slot280ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();
			
			builder.RegisterType<Slot305ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
			
			// Likewise, one switcher controller serves both switcher interfaces.
			builder.RegisterType<Slot305SlotSwitcherController>().As<ISlot252SlotSwitcherController>().As<ISlotSwitcherController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot305EngineIndexesProvider>().InstancePerLifetimeScope();
			
			builder.RegisterType<Slot305IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
			
			builder.RegisterType<Slot305InfoTooltipComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot305GameMusicController>().InstancePerLifetimeScope();
			builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();

			RegisterConfigs(builder);
			RegisterSpinRequestor(builder);
			RegisterAnimationComponents(builder);
			
			RegisterCashIcons(builder);
			RegisterLandingAnimation(builder);
			RegisterAnticipation(builder);
		}

		protected virtual void RegisterSlotSpecificModule(ContainerBuilder builder)
		{
			builder.RegisterModule<Slot305JackpotModule>();
			builder.RegisterModule<Slot305ReSpinsModule>();
		}

		private void RegisterConfigs(ContainerBuilder builder)
		{
			// The config is read through ISlotConfigManager, using the id held by
			// ICurrentSlotIdStorage at the first resolve in a scope. Every section registration
			// below reads from that one loaded object, so the sections stay consistent within the
			// scope.
			builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot305Config>
					(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
				.InstancePerLifetimeScope();
			
			builder.Register(c => c.Resolve<Slot305Config>().Regular)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot305Config>().Respin)
				.InstancePerLifetimeScope();

			// The Switcher section is offered under three interfaces, so consumers of any of them,
			// including the landing registration below, see the same object.
			builder.Register(c => c.Resolve<Slot305Config>().Switcher)
				.As<ISlot252SlotSwitcherConfig>()
				.As<ISlotSwitcherModesEngineConfig>()
			    .As<ISlotSwitcherEngineConfig>()
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot305Config>().Icons)
				.InstancePerLifetimeScope();

			builder.Register(c => c.Resolve<Slot305Config>().Jackpot).AsSelf()
				.InstancePerLifetimeScope();

			// The explicit type argument sets the service each section is exposed as:
			// IAnticipationConfig here and AnticipationCalculatorConfig below.
			builder.Register<IAnticipationConfig>(c => c.Resolve<Slot305Config>().Anticipation)
			    .InstancePerLifetimeScope();
			
			builder.Register<AnticipationCalculatorConfig>(c => c.Resolve<Slot305Config>().ScatterAnticipation)
			    .InstancePerLifetimeScope();
		}

		private void RegisterSpinRequestor(ContainerBuilder builder)
		{
			builder.RegisterType<MultiEngineSpinRequestor>()
				.As<ISpinRequestor<SpinResponse>>()
				.InstancePerLifetimeScope();
		}

		private void RegisterAnimationComponents(ContainerBuilder builder)
		{
			builder.RegisterType<Slot305RegularSpinAnimationComponent>()
				.As<RegularSpinAnimationComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot305FreeSpinsAnimationComponent>()
				.WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
				.As<FreeSpinAnimationComponent>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot305ScatterAnimationComponent>()
				.As<ScatterAnimationComponent>()
				.InstancePerLifetimeScope();
		}
		
		private void RegisterCashIcons(ContainerBuilder builder)
		{
			builder.RegisterType<Slot286IconsValueProvider>()
			    .As<ICashIconsController>().InstancePerLifetimeScope();

			// The component is built by hand so it can receive a single list of small sticky ids
			// followed by big sticky ids, with duplicates kept. For example, small [10, 11] and
			// big [20] give [10, 11, 20].
			builder.Register(c => new CashIconsComponent(
			        c.Resolve<ICashIconsController>(), c.Resolve<Slot305IconsConfig>().SmallStickyIconsIds
			            .Concat(c.Resolve<Slot305IconsConfig>().BigStickyIconsIds).ToList())).InstancePerLifetimeScope();
		}
		
		private void RegisterLandingAnimation(ContainerBuilder builder)
		{
			builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

			// This component handles the landing of either the regular or the giant scatter id;
			// the two strings are passed through as given.
			builder.Register(c =>
				new LandedIconComponent(new List<int>{c.Resolve<Slot305IconsConfig>().ScatterIconId,
				        c.Resolve<Slot305IconsConfig>().GiantScatterIconId},
				    "anim", new [] { "anticipation" }))
			    .InstancePerLifetimeScope();

			// This landing animator gets only the engine indexes of the regular slot mode, looked
			// up from the switcher config, and only the regular scatter id.
			builder.Register(c =>
				    new BaseLandingAnimationComponent<Slot137ScatterLandingAnimator>(
				        c.Resolve<ISlot252SlotSwitcherConfig>().GetModeEngineIndexes
				            (c.Resolve<ISlot252SlotSwitcherConfig>().RegularSlotMode),
				        false,
				        new[] { c.Resolve<Slot305IconsConfig>().ScatterIconId }))
				.As<ILandingAnimator>()
			    .InstancePerLifetimeScope();
		}

		private void RegisterAnticipation(ContainerBuilder builder)
		{
			// AnticipationComponent and the provider are registered per scope; the controller and
			// factory below complete the anticipation wiring, with OnePerReelCalculator as the
			// calculator.
			builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
	        
			builder.RegisterType<OnePerReelCalculator>()
			    .As<IAnticipatorCalculator>()
			    .InstancePerLifetimeScope();

			builder.RegisterType<AnticipationController>()
			    .WithParameter(new ResolvedParameter((p, _) => p.ParameterType == typeof(IList<int>),
			        (_, c) => new List<int>{c.Resolve<Slot305IconsConfig>().ScatterIconId}))
			    .As<IAnticipationController>()
			    .InstancePerLifetimeScope();

			// The factory receives the same scatter-only list by the same rule, as a separate list
			// instance.
			builder.RegisterType<Slot305AnticipatorFactory>()
			    .WithParameter(new ResolvedParameter((p, _) => p.ParameterType == typeof(IList<int>),
			        (_, c) => new List<int>{c.Resolve<Slot305IconsConfig>().ScatterIconId}))
			    .As<IReelAnticipatorFactory>()
			    .InstancePerLifetimeScope();
		}
    }
}
