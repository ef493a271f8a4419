/*
 * Registers the frenzy state-machine behavior, closed over SpinResponse, as IStateMachineBehavior
 * with one instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot340.Frenzy.StateMachine;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Module
{
    public class CoreFrenzyStateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Exposed only as IStateMachineBehavior, not as its concrete generic type.
            builder.RegisterType<CoreFrenzyStateMachineBehavior
                    <SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
