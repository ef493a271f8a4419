/*
 * Sets up the Autofac container for Slot356 by layering Slot356 parts on top of shared, Slot317,
 * Slot305 and Slot280 modules and components. Load runs the base module first, then adds modules,
 * then component registrations, then the private Register* helpers. Slot356Config is loaded once
 * per lifetime scope, and its sections are exposed as separate services, so every consumer in a
 * scope reads from the same loaded object. Action providers are registered by name and injected
 * into animation components by that name. Anticipation and landing animation are keyed to the
 * scatter icon id from the icons config.
 */
using System.Collections.Generic;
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
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot211.ChangeBet;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot305.Anticipation;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.Regular;
using TelmeRia.Slot.Slot.Slot317.Animations;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.Conditions;
using TelmeRia.Slot.Slot.Slot317.Footer;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.Modules;
using TelmeRia.Slot.Slot.Slot356.Conditions;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.Enumerator;
using TelmeRia.Slot.Slot.Slot356.FakeReels;
using TelmeRia.Slot.Slot.Slot356.Footer;
using TelmeRia.Slot.Slot.Slot356.InfoTooltip;
using TelmeRia.Slot.Slot.Slot356.Switcher;

namespace TelmeRia.Slot.Slot.Slot356.Modules
{
	public class Slot356BuilderModule : MultiEngineComponentsBuilderModule
	{
		/// <summary>
		/// Names of the named ISlotActionProvider registrations; the values match the string
		/// literals used in RegisterAnimationComponents and RegisterActionProviders, so a rename
		/// has to change both places.
		/// </summary>
		private class ActionProviders
		{
			public const string StartRegularSpin = "StartRegularSpin";
			public const string StartFreeSpin = "StartFreeSpin";
			public const string Scatter = "Scatter";
			public const string StopRegularSpin = "StopRegularSpin";
		}

		protected override void Load(ContainerBuilder builder)
		{
			// Runs first so base registrations come earlier, and for a single resolve Autofac
			// returns the last registration of a service; this module's later registrations
			// therefore take precedence.
			base.Load(builder);
			builder.RegisterModule<PaytableModule>();
			builder.RegisterModule<AnticipationModule>();
			builder.RegisterModule<TelmeRia.Shared.Popups.StartSlot.StartSlotPopupModule>(); // the start popup's controller and validator that StartSlotPopupComponentNew takes, as Slot307BuilderModule's
			builder.RegisterModule<Slot317StateMachineModule>();
			builder.RegisterModule<Slot317BaseGameModule>();
			builder.RegisterModule<Slot356FreeSpinsModule>();
			builder.RegisterModule<Slot356HoldScatConfigurationModule>();
			builder.RegisterModule<Slot356CashIconsModule>();
			// Both hooks are virtual so a derived builder can swap the jackpot module or the
			// respin configuration without repeating the rest of Load.
			RegisterJackpotModule(builder);
			RegisterRespinsModule(builder);
			builder.RegisterType<Slot356SlotParams>().InstancePerLifetimeScope();
			// Only IGraphicsSlotParams is exposed here, so the inner Resolve<Slot356SlotParams>
			// reaches the registration on the line above instead of looping back into this one;
			// that per-scope instance goes to PostConstructionFactory.Create as a delegate.
			builder.Register<Slot356SlotParams>((IComponentContext c) => PostConstructionFactory.Create(c.Resolve<Slot356SlotParams>)).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
			builder.RegisterType<StartSlotPopupComponentNew>().InstancePerLifetimeScope();
			builder.RegisterType<AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
			builder.RegisterType<ConditionalRandomSlotSoundComponent>().InstancePerLifetimeScope();
			// Every Resolve in this lambda returns the per-scope config instance, so all
			// constructor arguments are read from the same loaded Slot356Config and switcher
			// config.
			builder.Register<Slot356IconEnumeratorComponent>((IComponentContext c) => new Slot356IconEnumeratorComponent(c.Resolve<Slot356Config>().Icons.EmptyIconId, c.Resolve<Slot356Config>().Icons.RegularIconsIds, c.Resolve<Slot356SlotSwitcherConfig>().RegularReSpinsSlotMode, c.Resolve<Slot356SlotSwitcherConfig>().RegularReSpinsBonusReelId, c.Resolve<Slot356SlotSwitcherConfig>(), c.Resolve<Slot356Config>().BonusReel, c.Resolve<ISlotSwitcherEngineConfig>())).As<IconEnumeratorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot317FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot280TotalWinAnimationComponent>().As<TotalWinAnimationComponent>().As<ISlot280TotalWinAnimator>().InstancePerLifetimeScope();
			// The TypedParameter fills any constructor parameter of type bool with true.
			builder.RegisterType<MultiEngineReelEngineComponent>().As<ReelEngineComponentBase>().WithParameter(new TypedParameter(typeof(bool), true)).InstancePerLifetimeScope();
			// Two IConditionRegistrar registrations follow each other; a plain resolve yields
			// Slot356ConditionRegistrar because it is registered last, while
			// IEnumerable<IConditionRegistrar> yields both in this order.
			builder.Register((IComponentContext c) => new Slot317ConditionRegistrar(c.Resolve<Slot356Config>().Icons.StickyIconsIds, c.Resolve<Slot356Config>().Icons.StickyJackpotIconsIds, c.Resolve<Slot356Config>().BonusReel, c.Resolve<IResponseProvider<SpinResponse>>(), c.Resolve<IStartGameResponseProvider>())).As<IConditionRegistrar>().InstancePerLifetimeScope();
			builder.RegisterType<Slot356ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
			builder.RegisterType<Slot356InfoTooltipComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot305GameMusicController>().InstancePerLifetimeScope();
			builder.RegisterType<DefaultSlotSwitcherInitializerComponent>().InstancePerLifetimeScope();
			// One per-scope Slot356SlotSwitcher instance backs both SlotSwitcherBase and
			// ISlotSwitcherControllerWithModes.
			builder.RegisterType<Slot356SlotSwitcher>().As<SlotSwitcherBase>().As<ISlotSwitcherControllerWithModes>().InstancePerLifetimeScope();
			RegisterConfigs(builder);
			RegisterSpinRequestor(builder);
			RegisterAnimationComponents(builder);
			RegisterActionProviders(builder);
			RegisterLandingAnimation(builder);
			RegisterAnticipation(builder);
			RegisterChangeBetWarning(builder);
			// No lifetime is given, so Autofac's default applies and a new provider is built on
			// each resolve, whether it is requested as itself or as IFakeReelsProvider.
			builder.RegisterType<Slot356FakeReelsProvider>().AsSelf().As<IFakeReelsProvider>();
		}

		protected virtual void RegisterJackpotModule(ContainerBuilder builder)
		{
			builder.RegisterModule<Slot356JackpotModule>();
		}

		protected virtual void RegisterRespinsModule(ContainerBuilder builder)
		{
			builder.RegisterModule(new Slot356ReSpinsConfigurationModule("Slot356MegaJackpot"));
		}

		private void RegisterConfigs(ContainerBuilder builder)
		{
			// The config is loaded lazily on first resolve in a scope, using the current slot id,
			// and not when Load runs; the registrations below only project its properties, so each
			// one shares that one load.
			builder.Register((IComponentContext c) => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot356Config>(c.Resolve<Shared.Slot.ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().Regular).InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().Respin).InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().Icons).InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().Anticipation).As<IAnticipationConfig>().InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().ScatterAnticipation).As<AnticipationCalculatorConfig>().InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().StickyIcons).InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().BonusReel).InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().Jackpot).AsSelf().InstancePerLifetimeScope();
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().DoubleRsReelConfig).AsSelf().InstancePerLifetimeScope();
			// The same Switcher object is served both as its own type and as
			// ISlotSwitcherEngineConfig.
			builder.Register((IComponentContext c) => c.Resolve<Slot356Config>().Switcher).AsSelf().As<ISlotSwitcherEngineConfig>().InstancePerLifetimeScope();
			// The wrapper supplies ISlotSwitcherModesEngineConfig, which RegisterLandingAnimation
			// queries for the engines of the regular mode.
			builder.RegisterType<Slot356SlotSwitcherConfigWrapper>().As<ISlotSwitcherModesEngineConfig>().InstancePerLifetimeScope();
		}

		private void RegisterSpinRequestor(ContainerBuilder builder)
		{
			builder.RegisterType<MultiEngineSpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
		}

		private void RegisterAnimationComponents(ContainerBuilder builder)
		{
			// ResolvedParameter.ForNamed binds the constructor's ISlotActionProvider to the
			// provider registered under that name in RegisterActionProviders; the helpers can run
			// in any order because the binding happens at resolve time.
			builder.RegisterType<Slot317RegularSpinAnimationComponent>().WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>("StartRegularSpin")).As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
			// The free spins and scatter animations take the IReelSoundModel keyed
			// FreeSpinsSounds, while the win line providers take RegularSounds.
			builder.RegisterType<Slot317FreeSpinsAnimationComponent>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds")).WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>("StartFreeSpin")).As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot317ScatterAnimationComponent>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds")).WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>("Scatter")).As<ScatterAnimationComponent>().InstancePerLifetimeScope();
			// This is a second SpinGameLogicComponentListener next to AutoSpinAnimationComponent
			// in Load; being registered later, it wins a single resolve, and an enumerable resolve
			// returns both.
			builder.RegisterType<Slot317AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
		}

		private void RegisterActionProviders(ContainerBuilder builder)
		{
			// All three win line providers share the service
			// ISlotActionProvider<WinLineActionType>; consumers that want all of them must resolve
			// an enumerable, and a single resolve gets the scatter one registered last.
			builder.RegisterType<Slot317RegularWinLineActionProvider>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();
			builder.RegisterType<Slot317FreeSpinWinLineActionProvider>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();
			builder.RegisterType<Slot317FreeSpinScatterWinLineActionProvider>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).As<ISlotActionProvider<WinLineActionType>>().InstancePerLifetimeScope();
			// These named registrations are the ones injected into the spin and scatter animation
			// components.
			builder.RegisterType<Slot317StartRegularSpinActionProvider>().Named<ISlotActionProvider>("StartRegularSpin").InstancePerLifetimeScope();
			builder.RegisterType<Slot317StartFreeSpinActionProvider>().Named<ISlotActionProvider>("StartFreeSpin").InstancePerLifetimeScope();
			builder.RegisterType<Slot317ScatterWinLineActionProvider>().WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds")).Named<ISlotActionProvider>("Scatter").InstancePerLifetimeScope();
		}

		private void RegisterLandingAnimation(ContainerBuilder builder)
		{
			builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
			// The landed icon component reacts to a one-element list holding the scatter icon id,
			// and gets the two animation name strings as given.
			builder.Register((IComponentContext c) => new LandedIconComponent(new List<int> { c.Resolve<Slot356IconsConfig>().ScatterIconId }, "anim", new string[] { "anticipation" })).InstancePerLifetimeScope();
			// The engine indexes are looked up from the modes config for its RegularSlotMode; the
			// remaining literal arguments and the scatter id array are passed to the component
			// unchanged.
			builder.Register((IComponentContext c) => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(c.Resolve<ISlotSwitcherModesEngineConfig>().GetModeEngineIndexes(c.Resolve<ISlotSwitcherModesEngineConfig>().RegularSlotMode), false, 3, new int[5] { 1, 1, 1, 1, 1 }, new int[] { c.Resolve<Slot356IconsConfig>().ScatterIconId })).As<ILandingAnimator>().InstancePerLifetimeScope();
		}

		private void RegisterAnticipation(ContainerBuilder builder)
		{
			builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
			builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
			// The ResolvedParameter matches only a constructor parameter whose declared type is
			// exactly IList<int>, and builds a new one-element list holding the scatter id on each
			// resolve.
			builder.RegisterType<AnticipationController>().WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>), (p, c) => new List<int> { c.Resolve<Slot356IconsConfig>().ScatterIconId })).As<IAnticipationController>().InstancePerLifetimeScope();
			// The factory gets the same kind of scatter-only list as the controller, built
			// separately on each resolve.
			builder.RegisterType<Slot305AnticipatorFactory>().WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>), (p, c) => new List<int> { c.Resolve<Slot356IconsConfig>().ScatterIconId })).As<IReelAnticipatorFactory>().InstancePerLifetimeScope();
		}

		private void RegisterChangeBetWarning(ContainerBuilder builder)
		{
			// The Slot356 footer replaces FooterComponent and works with the Slot317 change-bet
			// popup controller registered next.
			builder.RegisterType<Slot356FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot317ChangeBetPopupController>().As<ISlot317ChangeBetPopupController>().InstancePerLifetimeScope();
			// ExternallyOwned means the container never disposes these controllers, and with no
			// lifetime given each resolve creates a new one, so their owner has to release them.
			builder.RegisterType<ChangeBetPopupController>().ExternallyOwned();
		}
	}
}
