/*
 * Autofac module that wires three walking-icon parts into the generic state machine, one instance
 * per lifetime scope each, reachable only through their interfaces, not by concrete type.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WalkingIcons;

namespace TelmeRia.Shared.BootstrapperModules
{
    public class WalkingIconsModule<TResponse> : Module where TResponse : SpinResponse
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Only this behavior is closed over TResponse, so the module is registered with a
            // concrete type, e.g. new WalkingIconsModule<SpinResponse>().
            builder.RegisterType<WalkingIconsStateMachineBehavior<TResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MoveWalkingIconsStateController>()
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinResponseWalkingIconsDataProvider>()
                .As<IWalkingIconsDataProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
