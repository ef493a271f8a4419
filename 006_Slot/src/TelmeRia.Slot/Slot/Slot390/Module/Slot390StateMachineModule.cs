using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot390.StateMachine;

namespace TelmeRia.Slot.Slot.Slot390.Module
{
    /// <summary>
    /// Slot 390's state machine: the free spins recovery, the respins (the standard respins that its own behaviour requires)
    /// and its own behaviour (mini game and idle respin states).
    /// </summary>
    public class Slot390StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // the re-spins' response states go on with the current response as they are entered (EndOfRespins to Idle), as
            // 354's and 366's modules register it
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot390StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
