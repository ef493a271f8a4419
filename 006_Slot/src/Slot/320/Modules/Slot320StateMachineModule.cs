/*
 * Autofac module that registers the re-spins game state machine pieces for this slot, each scoped
 * per lifetime scope.
 */
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.Slot320.StateMachine;

namespace TelmeRia.Slot.Slot.Slot320.Modules
{
    public class Slot320StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Six behaviour types are registered under the same IStateMachineBehavior service.
            // Resolving a collection of that service yields all of them, while resolving a single
            // one yields the last one registered.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // A single registration exposes the adapter as itself and as two state machine
            // interfaces, so within one scope all three resolve to the same instance.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().AsSelf().As<IRespinsStateMachine<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ScatterResumeStateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot320StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }
}
