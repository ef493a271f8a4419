/*
 * An Autofac module that wires the state machine for this slot. It registers several
 * re-spin-related behaviors and this slot's own behavior, all under IStateMachineBehavior, plus a
 * re-spins adapter that serves as the game state machine. It also registers a worker controller
 * that runs the progress-panel recovery worker for the "InitGame" state. Every registration is one
 * instance per lifetime scope.
 */
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using System;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.StateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.FreeSpins;
using TelmeRia.Slot.Slot.Slot339.Jackpot;
using TelmeRia.Slot.Slot.Slot339.ReSpins;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    public class Slot339StateMachineModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each behavior is registered under the same IStateMachineBehavior service. Resolving
            // a collection of that service returns all of them, while a single resolve gets the
            // one registered last.
            builder.RegisterType<ReSpinGameStateMachineBehavior<TelmeRia.Core.ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // One adapter instance per scope serves the re-spins interface, the game state machine
            // interface and its own type, so all three resolve to the same object.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<TelmeRia.Core.ReelNetAPI.SpinResponse>>()
                .As<IRespinsStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReSpinsFixStateMachineBehavior<TelmeRia.Core.ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<TelmeRia.Core.ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<TelmeRia.Core.ReelNetAPI.SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            builder.RegisterType<Slot339StateMachineBehavior>().As<IStateMachineBehavior>().InstancePerLifetimeScope();

            // The controller is built by hand because its state name "InitGame" is a string that
            // cannot come from the container.
            builder.Register(c => new WorkerStateMachineController(c.Resolve<Progress.Panel.Worker.Slot339RecoverProgressPanelWorker>(), c.Resolve<IStageHolder>(), "InitGame")).As<IStateMachineStateController>().InstancePerLifetimeScope();
        }
    }
}
