/*
 * Configures the container for another slot game on top of DynamicGameStateMachineBuilderModule,
 * replacing shared services with game-specific footer, bonus, wild, response-modifier and
 * animation types. A Slot111Helper instance, shared per lifetime scope, supplies both the icon
 * draw order and the anticipation icon id, so those two registrations read the same data.
 * Start-game and spin response modifiers are registered next to the module for modifiable
 * providers. The end of free spins is handled by a worker state machine controller bound to a
 * named popup worker, which has to be registered under that name somewhere in the container.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReelNetAPI.Module;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot111;
using TelmeRia.Slot.Slot.Slot111.Footer;
using TelmeRia.Slot.Slot.Slot111.Wild;
using TelmeRia.Slot.Slot.Slot14;
using TelmeRia.Slot.Slot.Slot94;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
	public class Slot111BuilderModule : DynamicGameStateMachineBuilderModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			// Runs the base registrations first so that the later lines here, being the last
			// registered for each service, become the defaults.
			base.Load(builder);
			builder.RegisterModule<ModifiableProvidersRegistrarModule>();
			builder.RegisterType<Slot111Params>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
			builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111StartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
			builder.RegisterType<ReferenceAnticipatorsActivatorComponent>().As<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();
			// Built by hand so the fixed integers 5 and 1 and the list {1, 2, 3, 4} can be passed.
			// The wild icons come from IGraphicsSlotParams, which resolves to Slot111Params, and
			// FooterComponent resolves to Slot111FooterComponent; both are registered above. Only
			// CommonWildActivatorComponent is exposed, not the concrete type.
			builder.Register(c => new Slot111WildActivatorComponent(5, c.Resolve<IGraphicsSlotParams>().WildIcons, 1, new List<int> { 1, 2, 3, 4 }, c.Resolve<FooterComponent>(), c.Resolve<IDispatcher>())).As<CommonWildActivatorComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111Helper>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111StartGameResponseModifier>().As<TelmeRia.Shared.Slot.ReelNetAPI.Modifiers.IStartGameResponseModifier>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111SpinResponseModifier>().As<TelmeRia.Shared.Slot.ReelNetAPI.Modifiers.ISpinResponseModifier>().InstancePerLifetimeScope();
			builder.Register(c => new ReelEngineComponent(true)).InstancePerLifetimeScope();
			builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-37, 0f), new Vector2D(1.1f, 1.1f))).InstancePerLifetimeScope();
			builder.Register(c => new RandomVoiceComponent(9)).InstancePerLifetimeScope();
			// Resolves the scoped Slot111Helper, so this component and the anticipator activator
			// on the next line read the same helper instance.
			builder.Register(c => new DefaultIconsDrawOrderComponent(c.Resolve<Slot111Helper>().IconsOrder)).InstancePerLifetimeScope();
			builder.Register(c => new Slot94AnticipatorIconActivatorComponent(c.Resolve<Slot111Helper>().AnticipationIconId)).InstancePerLifetimeScope();
			builder.RegisterType<Slot111ProgressiveComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111CleanWinOnStartFreeSpinsComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111FreeSpinsComponent>().InstancePerLifetimeScope();
			builder.RegisterModule<FreeSpinPopupsCommonModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
			// The named parameter makes resolving this controller fail unless an IWorker is
			// registered with the name "Popup_EndFreeSpins_ShowPopup". The string "EndOfFreeSpins"
			// fills the constructor's string parameter.
			builder.RegisterType<WorkerStateMachineController>()
				.As<IStateMachineStateController>()
				.WithParameter(new TypedParameter(typeof(string), "EndOfFreeSpins"))
				.WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"))
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot111TooltipComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot111RandomMultiplierComponent>().InstancePerLifetimeScope();
			builder.RegisterType<StartSlotAnimationV3Component>().InstancePerLifetimeScope();
			// This operations object and the four expandable animation components below replace
			// the default regular, free-spin, bonus and scatter animation services.
			builder.RegisterType<Slot111ExpandableWildOperations>().As<IExpandableWildOperations>().InstancePerLifetimeScope();
			builder.RegisterType<ExpandableRegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<ExpandableFreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<ExpandableBonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<ExpandableScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
			builder.RegisterType<StaticLinesBetManager>().As<GameFeatureManager>().AsSelf().InstancePerLifetimeScope();
		}
	}
}
