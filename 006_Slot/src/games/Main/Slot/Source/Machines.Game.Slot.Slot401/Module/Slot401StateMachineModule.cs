/*
 * Registers slot 401's game state machine setup in Autofac. A respins adapter serves as the game
 * state machine. Alongside it go IStateMachineBehavior registrations for free spin recovery, end
 * of free spins resume, respins, respin fixes, respin extra wins, respin and free spin end
 * overlap, and slot 401's own behavior. Each is one instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot401.StateMachine;

namespace TelmeRia.Slot.Slot.Slot401.Module
{
    public class Slot401StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // All behaviors share the IStateMachineBehavior service. When resolved as a
            // collection, Autofac returns them in registration order, so moving these blocks
            // changes that order.
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // AsSelf and both interfaces share one registration, so within a scope the adapter,
            // IRespinsStateMachine and IGameStateMachine are the same instance.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().AsSelf()
                .As<IRespinsStateMachine<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot401SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
