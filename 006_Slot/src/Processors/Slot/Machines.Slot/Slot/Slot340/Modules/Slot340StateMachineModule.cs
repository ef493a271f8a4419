/*
 * Registers the frenzy state machine module and three state machine behaviors. Each behavior is
 * exposed as IStateMachineBehavior with one instance per lifetime scope, so a resolve of all
 * behaviors includes each of them.
 */
namespace TelmeRia.Slot.Slot.Slot340.Modules
{
    using Autofac;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Module;
    using TelmeRia.Slot.Slot.Slot340.StateMachine;

    public class Slot340StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<CollectFrenzyStateMachineModule>();

            builder.RegisterType<Slot340StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Within this module, a single IStateMachineBehavior resolve returns this last
            // registration, while an IEnumerable resolve returns these three in registration
            // order.
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
