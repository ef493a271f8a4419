/*
 * Adds the core frenzy state machine registrations, then registers the collect behaviour, typed on
 * SpinResponse, as an IStateMachineBehavior with one instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot340.Frenzy.StateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using AutofacModule = Autofac.Module;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Module
{
    public class CollectFrenzyStateMachineModule : AutofacModule
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            builder.RegisterModule<CoreFrenzyStateMachineModule>();

            builder.RegisterType<CollectFrenzyStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
