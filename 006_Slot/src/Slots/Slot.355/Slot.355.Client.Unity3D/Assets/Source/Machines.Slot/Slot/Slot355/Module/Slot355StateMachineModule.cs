/*
 * Sets up Slot 355's game logic as the new game state machine component. It registers three state
 * machine behaviors, free-spins recovery, end-of-free-spins resume and the Slot 355 behavior, each
 * one per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot355.StateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.SlotCommon.GameStateMachine;


namespace TelmeRia.Slot.Slot.Slot355.Module
{
	public class Slot355StateMachineModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			// This makes the generic state machine component the BaseGameLogicComponent for this
			// slot.
			builder.RegisterType<NewGameStateMachineComponent>().As<BaseGameLogicComponent>().InstancePerLifetimeScope();
			builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
			builder.RegisterType<Slot355SlotStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
		}
	}
}
