/*
 * Registers the Slot409 state machine with Autofac: six behaviors under the shared
 * IStateMachineBehavior service, plus one RespinsGenericGameStateMachineAdapter over SpinResponse
 * that serves as the game state machine. Each registration lives per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.Slot409.StateMachine;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Resolving IEnumerable<IStateMachineBehavior> returns these behaviors in registration
            // order, including the two registered after the adapter. A single resolution returns
            // the last one, ReSpinExtraWinStateMachineBehavior.
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot409StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One registration exposes three services, so within a lifetime scope the concrete
            // type, IRespinsStateMachine and IGameStateMachine all resolve to the same adapter
            // instance.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .AsSelf()
                .As<IRespinsStateMachine<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }
}
