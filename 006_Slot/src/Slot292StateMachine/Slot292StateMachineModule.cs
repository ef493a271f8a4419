/*
 * Registers two state machine behaviors as IStateMachineBehavior, one per lifetime scope each, one
 * of them shared from Slot253. Autofac keeps both for collection resolution, while a single
 * resolve returns the later Slot292 one.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot253.StateMachine;

namespace TelmeRia.Slot.Slot.Slot292.Modules
{
    public class Slot292StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot253ExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot292StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
