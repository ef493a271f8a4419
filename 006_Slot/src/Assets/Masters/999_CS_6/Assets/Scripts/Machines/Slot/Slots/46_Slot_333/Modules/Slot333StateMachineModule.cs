/*
 * Registers the pieces of this slot's game state machine in Autofac, each one per lifetime scope
 * and closed over SpinResponse. Six behaviour types are registered as IStateMachineBehavior, so a
 * consumer that resolves that service as a collection receives all of them, in registration order.
 * One respins adapter is exposed under three services, and a separate component is registered as
 * base game logic.
 */
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot333.StateMachine;

namespace TelmeRia.Slot.Slot.Slot333.Modules
{
    public class Slot333StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            // This type is registered as a BaseGameLogicComponent, not as a state machine
            // behaviour.
            builder.RegisterType<NewGameStateMachineComponent>()
                .As<BaseGameLogicComponent>()
                .InstancePerLifetimeScope();
            
            // AsSelf and both interfaces share one registration. Within a scope, the respins state
            // machine and the core game state machine resolve to the same adapter instance.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .AsSelf()
                .As<IRespinsStateMachine<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<ExtraWinBeforeBonusStateMachineBehaviour<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            // The slot-specific behaviour is added last, after the shared respin and extra-win
            // behaviours.
            builder.RegisterType<Slot333StateMachineBehaviour<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
