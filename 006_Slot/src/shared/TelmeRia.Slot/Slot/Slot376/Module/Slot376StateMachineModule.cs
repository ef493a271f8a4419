/*
 * Registers three state machine behaviors, all under IStateMachineBehavior: a free spin recovery
 * behavior, an end-of-free-spins resume behavior, and this slot's own behavior. Resolving a
 * collection of that service returns them in registration order.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot376.StateMachine;

namespace TelmeRia.Slot.Slot.Slot376.Module;

public class Slot376StateMachineModule : Autofac.Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
            .As<IStateMachineBehavior>()
            .InstancePerLifetimeScope();
        
        builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
            .As<IStateMachineBehavior>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot376SlotStateMachineBehavior<SpinResponse>>()
            .As<IStateMachineBehavior>()
            .InstancePerLifetimeScope();
    }
}
