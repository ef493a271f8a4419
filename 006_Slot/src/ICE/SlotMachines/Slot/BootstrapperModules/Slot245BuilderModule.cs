/*
 * Wires slot 245 into an Autofac container by registering its configuration, jackpot panel items,
 * respin state-machine behaviors, fallen-icon pipeline, landing and spin animations, footer,
 * background and transition controllers on top of the shared multi-engine set. Nearly every
 * component is scoped per lifetime scope, so services resolved within one scope share instances
 * such as the single Slot245Config and the single fallen-icons controller. Lambda registrations
 * only run when a component is first requested, so registration order within Load does not limit
 * which dependencies a lambda may resolve. Where several components share one service, a single
 * resolve gets the last one and a collection resolve gets them all.
 */
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot;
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
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot218.Animations;
using TelmeRia.Slot.Slot.Slot189;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Slot.Slot.Slot245;
using TelmeRia.Slot.Slot.Slot245.FallenIcons;
using TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors;
using TelmeRia.Slot.Slot.Slot245.Footer;
using TelmeRia.Slot.Slot.Slot245.LockItLink;
using TelmeRia.Slot.Slot.Slot245.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot245.Transitions;
using Monosyne;
using Slots.Common;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;

namespace TelmeRia.Slot.BootstrapperModules {
	/// <summary>
	/// Autofac module that extends the multi-engine builder module with the registrations slot 245
	/// needs.
	/// </summary>
	public class Slot245BuilderModule : MultiEngineComponentsBuilderModule {
		/// <summary>
		/// Autofac calls this once when the module is registered, and all of this slot's
		/// registrations are added here.
		/// </summary>
		protected override void Load(ContainerBuilder builder) {
			// Runs first so that any service this method registers again replaces the base
			// module's default, since Autofac hands out the last registration when a single
			// component is resolved.
			base.Load(builder);

			builder.RegisterModule(new JackpotPanelCommonModule());
			builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
			builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
			// Four jackpot panel items share the same local data source, single-number layout and
			// by-prizes update behavior, and differ only in the named jackpot.
			builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Grand,
				JackpotDataSource.Local, JackpotItemStructureType.SingleNumberItem, JackpotUpdateBehavior.ByPrizes));
			builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major,
				JackpotDataSource.Local, JackpotItemStructureType.SingleNumberItem, JackpotUpdateBehavior.ByPrizes));
			builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor,
				JackpotDataSource.Local, JackpotItemStructureType.SingleNumberItem, JackpotUpdateBehavior.ByPrizes));
			builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Progressive,
				JackpotDataSource.Local, JackpotItemStructureType.SingleNumberItem, JackpotUpdateBehavior.ByPrizes));

			// All three behaviors are registered under the same interface, so a consumer that
			// resolves a collection of IStateMachineBehavior receives each of them.
			builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

			builder.RegisterType<NullMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();

			// These helpers resolve components such as Slot245FallenIconsController that are only
			// registered further down, which works because the lambdas run at resolution time, not
			// at registration.
			RegisterTransitionControllers(builder);
			RegisterProcessors(builder);

			// One instance per scope backs both interfaces, so the begin and end transitions and
			// the recovery transition talk to the same popup controller object.
			builder.RegisterType<Slot245EventReSpinsPopupController>()
				.As<IReSpinsPopupController>().As<IReSpinsRecoveryController>().InstancePerLifetimeScope();

			builder.RegisterType<Slot245FallenIconsProvider>().As<IFallenIconsProvider>().InstancePerLifetimeScope();
			// The start-animation provider gets every state id from FallenIconsStateIds flattened
			// into one list with duplicates removed; for example, entries holding {3, 5} and {5,
			// 7} give [3, 5, 7].
			builder.Register(c => new Slot245FallenIconsStartAnimationProvider(
				c.Resolve<IReelEngine>(),
				c.Resolve<IFallenIconsProvider>(),
				c.Resolve<ISlotSceneProvider>(),
				c.Resolve<Slot245Config>().FallenIconsStateIds.SelectMany(i => i.Value).Distinct().ToList(),
				c.Resolve<IStageHolder>()))
				.InstancePerLifetimeScope();
			// The config is loaded for whichever slot id is current when it is first resolved in a
			// scope, and that one object then serves as itself and as the four config interfaces.
			builder.Register(c => c.Resolve<ISlotConfigManager>()
				.LoadCustomConfig<Slot245Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
				.AsSelf()
				.As<ICashIconConfig>()
				.As<ISlotSwitcherModesEngineConfig>()
				.As<ISlot245FallenIconsConfig>()
				.As<ILandingIconsConfig>()
				.InstancePerLifetimeScope();

			builder.RegisterType<Slot245SlotSwitcherController>().As<ISlotSwitcherController>().InstancePerLifetimeScope();
			// Registered both as itself and as the cash-icons controller interface, so within a
			// scope the CashIconsComponent below and any controller consumer share the same
			// provider built with the fixed value 19.
			builder.Register(c => new Slot178IconsValueProvider(19)).AsSelf()
				.As<ICashIconsController<CashIconItem>>().InstancePerLifetimeScope();
			// The provider is resolved by its concrete type here, which yields the same scoped
			// instance as the interface registration above, and the cash icon ids come from
			// Slot245Config.
			builder.Register(c => new CashIconsComponent<Slot178IconsValueProvider>(
					c.Resolve<Slot178IconsValueProvider>(),
					c.Resolve<Slot245Config>().CashIconIds))
					.InstancePerLifetimeScope();
			builder.RegisterType<Slot245ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineSingleHolderLineRendererComponent>()
				.As<LineRendererComponent>().InstancePerLifetimeScope();

			// OnActivated calls PostConstruction after Autofac has constructed and injected the
			// instance and before it is handed to the consumer.
			builder.RegisterType<Slot245SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope()
				.OnActivated(h => h.Instance.PostConstruction());
			builder.RegisterType<Slot137FooterComponent<Slot245Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245ReSpinCollapsingWinAmountComponent>().InstancePerLifetimeScope();
			builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>()
				.InstancePerLifetimeScope();
			builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
				.As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().InstancePerLifetimeScope();
			// The enumerator receives a fixed range plus the empty icon id and regular engine
			// index from Slot245Config.
			builder.Register(c => new Slot218MultiEngineIconEnumeratorComponent(new Range(2, 12),
				c.Resolve<Slot245Config>().EmptyIconId,
				c.Resolve<Slot245Config>().RegularEngineIndex))
				.As<IconEnumeratorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>()
				.As<DefaultIconModelComponent>().InstancePerLifetimeScope();
			// Registered without an As clause, so consumers can only obtain it by its own concrete
			// type; it is built with the fixed argument 0.
			builder.Register(c => new MultiEngineWithConfigDefaultReelEngineComponent(0))
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot218FooterEventSenderComponent>()
				.As<FooterEventSenderComponent>().InstancePerLifetimeScope();
			builder.RegisterType<FreeSpinsBackgroundChangeOnEnteringComponent>().InstancePerLifetimeScope();
			// The four names are passed as fixed strings, so renaming these objects in the scene
			// requires changing them here too.
			builder.Register(c => new Slot245CustomBackgroundComponent("bg_top", "bg_0", "bg_1", "bg_2"))
				.As<CustomBackgroundComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245RespinCounverNameConvention>()
				.As<ISlot137RespinCounterNameConvention>().InstancePerLifetimeScope();
			// WithParameter supplies 500 to the constructor parameter named updateDelay, while
			// Autofac resolves the remaining parameters, and the match fails if that parameter is
			// renamed.
			builder.RegisterType<Slot245RespinCounterPanelComponent>()
				.WithParameter("updateDelay", 500)
				.InstancePerLifetimeScope();
			// The list constructor copies Slot218Constants.AllEggsIconIds and the initializer then
			// appends 1, so the shared constant collection itself is left unchanged.
			builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(
				new List<int>(Slot218Constants.AllEggsIconIds) { 1 }))
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot137RespinSoundsComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot124IconOperationsComponent>().As<IIconOperationsComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245ActionsHelper>().As<ISlotActionsHelper>().InstancePerLifetimeScope();
			// Both dependencies are resolved through the interfaces registered just above, giving
			// the Slot124 operations component and Slot245ActionsHelper, and the nudging list is
			// fixed to {12}.
			builder.Register(c => new Slot124OrdinaryNudgingComponent(
				c.Resolve<IIconOperationsComponent>(),
				c.Resolve<ISlotActionsHelper>(),
				new List<int> { 12 })).InstancePerLifetimeScope();
			// The concrete type and the interface share one instance per scope; the fallen-icons
			// controller below asks for the interface and still gets that object.
			builder.RegisterType<Slot245JackpotMultiplierDataProviderComponent>().AsSelf()
				.InstancePerLifetimeScope().As<ISlot245JackpotMultiplierDataProvider>();

			builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();

			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

			// The landed-icon component watches every icon id from all landing-icon groups
			// combined without duplicates, along with the two fixed animation names.
			builder.Register(c => new LandedIconComponent(c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(i => i.Value).Distinct().ToList(), "anim", "anticipation"))
				.InstancePerLifetimeScope();
			// Scatter landings use the generic conditional animator, while the Super and Mega
			// registrations below use the eggs variant; all three are limited to the regular
			// engine index.
			builder.Register(c => new BaseLandingAnimationComponent<ConditionalLandingAnimator>(
				c.Resolve<Slot245Config>().RegularEngineIndex.GetArray(),
				false,
				c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter].ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
			builder.Register(c => new BaseLandingAnimationComponent<Slot218EggsConditionalLandingAnimator>(
				c.Resolve<Slot245Config>().RegularEngineIndex.GetArray(),
				false,
				c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Super].ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
			builder.Register(c => new BaseLandingAnimationComponent<Slot218EggsConditionalLandingAnimator>(
				c.Resolve<Slot245Config>().RegularEngineIndex.GetArray(),
				false,
				c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Mega].ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
			// The three landing animators above share the ILandingAnimator service, so a consumer
			// that asks for the collection receives all of them.
			builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

			// Resolving IList<ILandingAnimator> makes Autofac collect every ILandingAnimator
			// registration, including the Scatter, Super and Mega animators above.
			builder.Register(c => new Slot189ScatterAnimationComponent(c.Resolve<IList<ILandingAnimator>>(), c.Resolve<Slot245Config>().RegularEngineIndex))
				.As<ScatterAnimationComponent>().InstancePerLifetimeScope();
			// The keyed registration lets the begin-respins transition ask for SpinType.Regular
			// and the respin-process transition ask for SpinType.Respin without naming concrete
			// types.
			builder.RegisterType<Slot218RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>()
				.Keyed<ISlotActionProvider>(SpinType.Regular).InstancePerLifetimeScope();
			builder.RegisterType<Slot218MultiEngineRespinFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>()
				.Keyed<ISlotActionProvider>(SpinType.Respin).InstancePerLifetimeScope();
			// The controller pulls together icon movement, the fallen-icons processor, the
			// lock-it-link controller, footer totals, spin responses and jackpot data, and all
			// three respin transitions resolve this same scoped instance.
			builder.Register(c => new Slot245FallenIconsController(
				c.Resolve<IIconMovementController>(),
				c.Resolve<Slot245FallenIconsProcessor>(),
				c.Resolve<Slot245LockItLinkController>(),
				c.Resolve<IFooterFreeSpinsTotalWinController>(),
				c.Resolve<IResponseProvider<SpinResponse>>(),
				c.Resolve<ISlot245JackpotMultiplierDataProvider>(),
				c.Resolve<IJackpotControlProvider>(),
				c.Resolve<IJackpotTypeToIdMappingConfig>(),
				c.Resolve<IJackpotPanelDataProvider>(),
				c.Resolve<Slot245Config>().EmptyIconId)).InstancePerLifetimeScope();

			builder.RegisterType<InfoTooltipComponent>().WithParameter("buttonId", "info_button").InstancePerLifetimeScope();
			// The movement controller is given the fixed scene object name "tetris_holder" and the
			// empty icon id, so a scene without that name or a config change must be matched here.
			builder.Register(c => new Slot245ReelsAreaIconMovementController(
				c.Resolve<IFramePulse>(),
				c.Resolve<IReelEngine>(),
				c.Resolve<IMultiReelEngine>(),
				c.Resolve<ISlotSceneProvider>(),
				c.Resolve<ISlotSwitcherModesEngineConfig>(),
				"tetris_holder",
				c.Resolve<Slot245Config>().EmptyIconId)).As<IIconMovementController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245FallenIconsFactory>().InstancePerLifetimeScope();
			builder.RegisterType<FallenIconPrizeProcessorProvider>().As<IFallenIconPrizeProcessorProvider>().InstancePerLifetimeScope();
			// Each of the three prize processors is built with the prize-type entry for its
			// FallenIconType, and all are registered as IFallenIconPrizeProcessor, so a single
			// resolve of that interface returns the TopLine one registered last.
			builder.Register(c =>
				new Slot245FallenIconPrizeProcessor(
					c.Resolve<ISlot245FallenIconsConfig>().FallenIconsPrizeTypes[FallenIconType.Stars],
					c.Resolve<IFramePulse>(),
					c.Resolve<ISpinStopFooter>(),
					c.Resolve<ISlotSceneProvider>(),
					c.Resolve<IReelEngine>(),
					c.Resolve<IFooterFreeSpinsTotalWinController>()))
					.As<IFallenIconPrizeProcessor>()
					.InstancePerLifetimeScope();
			builder.Register(c =>
				new Slot245FallenIconJackpotPrizeProcessor(
					c.Resolve<ISlot245FallenIconsConfig>().FallenIconsPrizeTypes[FallenIconType.Jackpot],
					c.Resolve<IFramePulse>(),
					c.Resolve<ISpinStopFooter>(),
					c.Resolve<ISlotSceneProvider>(),
					c.Resolve<IEventAggregator>(),
					c.Resolve<IReelEngine>(),
					c.Resolve<IFooterFreeSpinsTotalWinController>(),
					c.Resolve<JackpotCommonPanelUiHolder>(),
					c.Resolve<IJackpotTypeToIdMappingConfig>(),
					c.Resolve<IJackpotPanelDataProvider>()))
					.As<IFallenIconPrizeProcessor>()
					.InstancePerLifetimeScope();
			builder.Register(c => new NullFallenIconPrizeProcessor(
					c.Resolve<ISlot245FallenIconsConfig>().FallenIconsPrizeTypes[FallenIconType.TopLine]))
					.As<IFallenIconPrizeProcessor>()
					.InstancePerLifetimeScope();
			builder.RegisterType<Slot245FallenIconsProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245LockItLinkController>().InstancePerLifetimeScope();
			// ResolveKeyed needs an IReelSoundModel registered under "FreeSpinsSounds", and
			// activating this provider fails if none is.
			builder.Register(c => new Slot245WinLinesActionProvider(
				c.Resolve<IResponseProvider<SpinResponse>>(),
				c.Resolve<IMultiReelEngine>(),
				c.Resolve<ILineModelProvider>(),
				c.Resolve<IReelsLinesObject>(),
				c.Resolve<IMultiGameConfig>(),
				c.ResolveKeyed<IReelSoundModel>("FreeSpinsSounds"),
				c.Resolve<IEventAggregator>(),
				c.Resolve<Slot245Config>().RegularEngineIndex)).InstancePerLifetimeScope();
		}

		/// <summary>
		/// Registers the four respin transition controllers under ITransitionController, all
		/// sharing the scoped switcher controller, fallen-icons controller and stage holder.
		/// </summary>
		private void RegisterTransitionControllers(ContainerBuilder builder) {
			// Entering respins uses the regular-spin action provider and the win-lines provider
			// together with the start animation and the popup.
			builder.Register(c => new Slot245BeginReSpinsTransitionController(
				c.Resolve<ISlotSwitcherController>(),
				c.Resolve<Slot245FallenIconsStartAnimationProvider>(),
				c.Resolve<IReSpinsPopupController>(),
				c.Resolve<Slot245FallenIconsController>(),
				c.ResolveKeyed<ISlotActionProvider>(SpinType.Regular),
				c.Resolve<Slot245WinLinesActionProvider>(),
				c.Resolve<IStageHolder>())).As<ITransitionController>().InstancePerLifetimeScope();
			// Each respin step uses the action provider keyed as SpinType.Respin.
			builder.Register(c => new Slot245RespinProcessTransitionController(
				c.Resolve<Slot245FallenIconsController>(),
				c.Resolve<IStageHolder>(),
				c.ResolveKeyed<ISlotActionProvider>(SpinType.Respin))).As<ITransitionController>().InstancePerLifetimeScope();
			builder.Register(c => new Slot245EndReSpinsTransitionController(
				c.Resolve<ISlotSwitcherController>(),
				c.Resolve<IReSpinsPopupController>(),
				c.Resolve<Slot245FallenIconsController>(),
				c.Resolve<IStageHolder>())).As<ITransitionController>().InstancePerLifetimeScope();
			// Recovery uses the IReSpinsRecoveryController face of the same popup controller
			// object that the begin and end transitions use.
			builder.Register(c => new Slot245RespinsRecoveryTransitionController(
				c.Resolve<IReSpinsRecoveryController>(),
				c.Resolve<ISlotSwitcherController>(),
				c.Resolve<Slot245FallenIconsController>(),
				c.Resolve<IStageHolder>())).As<ITransitionController>().InstancePerLifetimeScope();
		}

		/// <summary>
		/// Each step processor is registered by its concrete type so that the composite below can
		/// request every one explicitly.
		/// </summary>
		private void RegisterProcessors(ContainerBuilder builder) {
			builder.RegisterType<Slot245ShowFallenIconsPanelProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245HideFallenIconsPanelProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245SyncFallenIconsProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245ApplyWinMultiplierProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245CollectSingleFallenIconPrizeProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245LockItLinkPrizeProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245RemoveFallenIconsLineProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245PlayFallSoundProcessor>().InstancePerLifetimeScope();
			builder.RegisterType<Slot245MoveFallenIconsProcessor>().InstancePerLifetimeScope();
			// The composite takes the nine step processors in the constructor order shown, and
			// because no lifetime is specified it uses Autofac's default of a new instance for
			// each resolution.
			builder.Register(c => new Slot245FallenIconsCompositeIterationProcessor(
				c.Resolve<Slot245SyncFallenIconsProcessor>(),
				c.Resolve<Slot245ShowFallenIconsPanelProcessor>(),
				c.Resolve<Slot245ApplyWinMultiplierProcessor>(),
				c.Resolve<Slot245CollectSingleFallenIconPrizeProcessor>(),
				c.Resolve<Slot245HideFallenIconsPanelProcessor>(),
				c.Resolve<Slot245LockItLinkPrizeProcessor>(),
				c.Resolve<Slot245RemoveFallenIconsLineProcessor>(),
				c.Resolve<Slot245PlayFallSoundProcessor>(),
				c.Resolve<Slot245MoveFallenIconsProcessor>()))
				.As<ISlot245FallenIconsIterationProcessor>();
		}
	}
}
