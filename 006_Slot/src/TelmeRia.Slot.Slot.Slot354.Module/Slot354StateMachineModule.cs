/*
 * Autofac module that wires the re-spin game state machine. It registers one adapter per lifetime
 * scope that serves as itself, as the re-spins machine and as the game state machine. It also
 * registers five behaviours, all under IStateMachineBehavior.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot354.StateMachine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Footer;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot354.Module
{
    public class Slot354StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Several types share this service. Resolving IEnumerable<IStateMachineBehavior>
            // yields all of them in registration order, while a single resolve gets the last one
            // registered.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();
            
            // One registration covers three services, so all three resolve to the same instance
            // within a lifetime scope.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>().AsSelf().As<IRespinsStateMachine<SpinResponse>>().As<Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().InstancePerLifetimeScope();
            
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot354SlotStateMachineBehavior<SpinResponse>>().As<Core.BaseGame.GenericStateMachine.IStateMachineBehavior>().InstancePerLifetimeScope();
        }
    }
}
