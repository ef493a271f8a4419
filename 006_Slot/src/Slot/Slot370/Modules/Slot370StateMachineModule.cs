/*
 * Adds three state machine behaviors for spin responses: free-spins recovery, resume at the end of
 * free spins, and this slot's own behavior. All are registered as IStateMachineBehavior, so
 * resolving the collection yields all three in registration order.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot370.StateMachine;

namespace TelmeRia.Slot.Slot.Slot370.Modules
{
    public class Slot370StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot370SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
