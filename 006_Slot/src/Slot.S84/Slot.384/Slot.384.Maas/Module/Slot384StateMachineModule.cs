/*
 * Adds two behaviors under IStateMachineBehavior, with one instance each per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot384.StateMachine;

namespace TelmeRia.Slot.Slot.Slot384.Module
{
    public class Slot384StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Both share the same service type, so resolving all IStateMachineBehavior instances
            // yields both, in registration order.
            builder
                .RegisterType<Slot384SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
