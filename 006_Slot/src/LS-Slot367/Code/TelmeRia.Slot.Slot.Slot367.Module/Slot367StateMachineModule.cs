/*
 * Autofac module that registers the re-spin state machine pieces for SpinResponse, each as one
 * instance per lifetime scope. Five behaviours are registered as IStateMachineBehavior, ending
 * with the slot's own behaviour. One respins adapter is exposed as IRespinsStateMachine,
 * IGameStateMachine and its own type.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.Slot367.StateMachine;

namespace TelmeRia.Slot.Slot.Slot367.Module
{
    public class Slot367StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // When IStateMachineBehavior is resolved as a collection, Autofac returns the
            // registrations in this order. Moving these lines changes that order.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<TelmeRia.Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();
            // A single registration with three services means all three resolve to the same
            // adapter instance within a scope.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().As<IRespinsStateMachine<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<TelmeRia.Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<TelmeRia.Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<TelmeRia.Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot367SlotStateMachineBehavior<SpinResponse>>().As<TelmeRia.Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }
}
