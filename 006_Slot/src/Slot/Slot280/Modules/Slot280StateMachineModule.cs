/*
 * An Autofac module that sets up this slot's game state machine, with every registration holding
 * one instance per lifetime scope. Five behaviours are registered under IStateMachineBehavior, so
 * a resolve of the behaviour collection returns all five. The respins adapter is exposed as
 * itself, as IRespinsStateMachine and as IGameStateMachine, so all three resolve to the same
 * instance within a scope. NewGameStateMachineComponent is added as a BaseGameLogicComponent.
 */
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.Slot280.GoodFortune;
using TelmeRia.Slot.Slot.Slot280.StateMachine;

namespace TelmeRia.Slot.Slot.Slot280.Modules
{
	public class Slot280StateMachineModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
				.As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>()
				.InstancePerLifetimeScope();
			builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
				.As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>()
				.InstancePerLifetimeScope();
			builder.RegisterType<NewGameStateMachineComponent>()
				.As<TelmeRia.Slot.EnvironmentComponents.BaseGameLogicComponent>()
				.InstancePerLifetimeScope();
			// Registering the adapter under three services in one registration shares one instance
			// per scope; separate registrations would create separate state machines.
			builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
				.AsSelf()
				.As<IRespinsStateMachine<SpinResponse>>()
				.As<Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
				.InstancePerLifetimeScope();
			builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>()
				.As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>()
				.InstancePerLifetimeScope();
			
			// The slot-specific behaviours come after the shared respin ones, and Autofac returns
			// the collection in registration order.
			builder.RegisterType<Slot280StateMachineBehavior<SpinResponse>>()
				.As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot280GoodFortuneStateMachineBehavior<SpinResponse>>()
				.As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>()
				.InstancePerLifetimeScope();
		}
	}
}
