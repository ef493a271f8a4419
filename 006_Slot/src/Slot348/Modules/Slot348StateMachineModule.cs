/*
 * An Autofac module that registers this slot's game state machine pieces. It registers re-spin,
 * fix, extra-win, free-spin-end overlap and walking-icon behaviours, plus the slot's own
 * behaviour, all as IStateMachineBehavior. It also registers the re-spins adapter as the game
 * state machine. Every registration is per lifetime scope, so each scope gets one instance of
 * each. Resolving all IStateMachineBehavior services returns them in registration order.
 */
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using System.Diagnostics.CodeAnalysis;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Shared.Slot.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot348.Modules
{
    public class Slot348StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // The single adapter instance in a scope serves three services: itself,
            // IRespinsStateMachine and IGameStateMachine.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().AsSelf().As<IRespinsStateMachine<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // Walking-icon behaviours are registered for both regular spins and re-spins.
            builder.RegisterType<WalkingIconsStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<WalkingIconsReSpinsStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // Registered last among the behaviours, so it comes last when the collection is
            // resolved.
            builder.RegisterType<Slot348StateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }
}
