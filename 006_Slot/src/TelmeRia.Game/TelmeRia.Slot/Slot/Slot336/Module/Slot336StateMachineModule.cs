/*
 * Registers the respin state machine pieces with Autofac, each once per lifetime scope: several
 * behaviors under IStateMachineBehavior, plus the respins adapter.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Slot.Slot.Slot336.StateMachine;

namespace TelmeRia.Slot.Slot.Slot336.Module
{
    public class Slot336StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance serves as itself, as IRespinsStateMachine and as the core
            // IGameStateMachine. That interface is fully qualified because the GenericStateMachine
            // namespace is imported too.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().AsSelf().As<IRespinsStateMachine<SpinResponse>>().As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // When behaviors are resolved as a collection, Autofac yields them in registration
            // order, so this game-specific behavior comes last.
            builder.RegisterType<Slot336SlotStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }
}
