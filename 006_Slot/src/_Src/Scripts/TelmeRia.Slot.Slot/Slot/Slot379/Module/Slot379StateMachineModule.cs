/*
 * Registers the state-machine pieces for this slot with Autofac. Most registrations add an
 * IStateMachineBehavior, covering free-spin recovery, end-of-free-spins resume, respins, respin
 * fixes, respin extra wins, respin and free-spin overlap, this slot's own behavior and walking
 * icons. Resolving the collection of IStateMachineBehavior yields all of them. The respins adapter
 * is registered as itself, as IRespinsStateMachine and as the base game state machine interface.
 * Every registration is per lifetime scope, so each slot scope gets its own behaviors and a single
 * adapter shared across those three service types.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.Slot379.StateMachine;
using TelmeRia.Shared.Slot.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot379.Module
{
    public class Slot379StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // One registration under three services means code asking for the respins machine and
            // code asking for the base game machine reach the same instance within a scope.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .AsSelf()
                .As<IRespinsStateMachine<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            // The slot's own behavior joins the same collection as the shared respin and free-spin
            // behaviors.
            builder.RegisterType<Slot379SlotStateMachineBehavior<SpinResponse>>()
                    .As<IStateMachineBehavior>()
                    .InstancePerLifetimeScope();

            builder.RegisterType<WalkingIconsStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
