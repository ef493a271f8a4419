/*
 * Registers the Slot321 state machine behavior, closed over the spin response type, as the game's
 * state machine behavior, one instance per scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot321.StateMachine;

namespace TelmeRia.Slot.Slot.Slot321.Modules
{
    public class Slot321StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot321StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }
}
