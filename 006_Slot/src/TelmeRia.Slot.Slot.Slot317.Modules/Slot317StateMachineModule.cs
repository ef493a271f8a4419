/*
 * Registers the re-spins game state machine: four IStateMachineBehavior implementations,
 * NewGameStateMachineComponent as the BaseGameLogicComponent, and a generic adapter serving as
 * both the re-spins and the core game state machine, all scoped per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot317.StateMachine;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Slot.SlotCommon.GameStateMachine;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    internal class Slot317StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Behaviours are unnamed IStateMachineBehavior registrations, so all of them coexist;
            // a single resolve would return the last one, Slot317StateMachineBehavior.
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<NewGameStateMachineComponent>()
                .As<BaseGameLogicComponent>()
                .InstancePerLifetimeScope();

            // One registration exposed three ways, so the adapter type and both state machine
            // interfaces yield the same instance within a scope.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .AsSelf()
                .As<IRespinsStateMachine<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinsFixStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
        }
    }
}
