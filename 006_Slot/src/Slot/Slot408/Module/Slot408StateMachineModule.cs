/*
 * Registers three state machine behaviors for this machine under the same IStateMachineBehavior
 * service, one instance each per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot408.StateMachine;
using TelmeRia.Slot.Slot.VellaTix;

namespace TelmeRia.Slot.Slot.Slot408.Module
{
    public class Slot408StateMachineModule: Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Because all three share one service type, a collection resolve gets them all in
            // registration order, while a single resolve gets the last one.
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot408SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
