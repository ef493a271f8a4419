/*
 * Autofac module adding two behaviours to the SpinResponse state machine: a free-spin recovery
 * behaviour from the VellaTix slot and this slot's own behaviour, one instance each per lifetime
 * scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot377.StateMachine;

namespace TelmeRia.Slot.Slot.Slot377.Module
{
    public class Slot377StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Both register as IStateMachineBehavior, so resolving
            // IEnumerable<IStateMachineBehavior> yields both, while resolving a single one yields
            // the last registered.
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot377SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
