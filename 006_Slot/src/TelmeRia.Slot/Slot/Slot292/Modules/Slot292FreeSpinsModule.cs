/*
 * Configures free spins for this slot: it pulls in the shared free-spin popup modules, registers
 * the popup controllers and win-line action providers, and binds workers to game state-machine
 * steps. Each worker is registered under a name from the nested Workers class. The state and
 * transition controllers receive that worker through a named lookup, so the name links a worker to
 * the state or transition it runs. One state controller handles the end-of-free-spins state, and
 * four transition controllers cover stop to end, stop to the next free spin, init to recovery, and
 * stop to scatter.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot292.Controllers;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using static TelmeRia.Shared.Slot.WorkersInfra.StateMachine.WorkerStateMachineController;
using static TelmeRia.Core.BaseGame.GameStateMachine.GameStates;
using TelmeRia.Slot.Slot.Slot292.FreeSpins;
using TelmeRia.Slot.Slot.Slot292.Workers;
using static TelmeRia.Slot.Slot.Slot292.Modules.Slot292FreeSpinsModule.Workers;
using TelmeRia.Slot.Slot.Slot278.Animations;

namespace TelmeRia.Slot.Slot.Slot292.Modules;

public class Slot292FreeSpinsModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.RegisterModule<FreeSpinPopupsCommonModule>();
        builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
        builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
        
        RegisterStmControllers(builder);

        RegisterWorkers(builder);
        
        builder.RegisterType<Slot292FreeSpinsStartDataProvider>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot292FreeSpinsStartController>()
            .As<IFreeSpinStartPopupController>()
            .InstancePerLifetimeScope();

        // ExternallyOwned with no lifetime set gives a new instance on each resolve, and the
        // container never disposes it, so whoever resolves it must dispose it.
        builder.RegisterType<Slot292FreeSpinsStartPopupController>()
            .ExternallyOwned();

        builder.RegisterType<Slot292FreeSpinsEndController>()
            .As<IFreeSpinEndPopupController>()
            .ExternallyOwned();

        builder.RegisterType<Slot292FreeSpinsEndPopupController>()
            .ExternallyOwned();
        
        builder.RegisterType<Slot292StopToScatterAnimationController>()
            .ExternallyOwned();

        // The literal 0 fills the constructor's int parameter by type, and the sound model is
        // looked up by its key.
        builder.RegisterType<Slot278FreeSpinWinLineActionProvider>()
            .WithParameter(TypedParameter.From(0))
            .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
            .As<ISlotActionProvider<WinLineActionType>>()
            .InstancePerLifetimeScope();

        // Registered after the free-spin provider under the same service, so resolving a single
        // ISlotActionProvider<WinLineActionType> returns this one, while resolving a collection
        // returns both in registration order.
        builder.RegisterType<Slot292ScatterLineActionProvider>()
            .As<ISlotActionProvider<WinLineActionType>>()
            .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
            .InstancePerLifetimeScope();
    }

    private void RegisterWorkers(ContainerBuilder builder)
    {
        builder
            .RegisterType<Slot292FreeSpinsStartWorker>().Named<IWorker>(FreeSpinsStart)
            .InstancePerLifetimeScope();
        builder
            .RegisterType<Slot292FreeSpinsEndWorker>().Named<IWorker>(FreeSpinsEnd)
            .InstancePerLifetimeScope();
        // The stop worker is registered under the FreeSpinWinLine name, and both stop transitions
        // below resolve it, sharing one instance per scope.
        builder
            .RegisterType<Slot292FreeSpinsStopWorker>().Named<IWorker>(FreeSpinWinLine)
            .InstancePerLifetimeScope();
        builder
            .RegisterType<Slot292FreeSpinsRecoveryWorker>().Named<IWorker>(FreeSpinsRecovery)
            .InstancePerLifetimeScope();
    }

    private void RegisterStmControllers(ContainerBuilder builder)
    {
        // nameof(EndOfFreeSpins) refers to the member brought in by the static GameStates import
        // and passes the state's name as the controller's string argument.
        builder
            .RegisterType<WorkerStateMachineController>()
            .WithParameter(ResolvedParameter.ForNamed<IWorker>(FreeSpinsEnd))
            .WithParameter(TypedParameter.From(nameof(EndOfFreeSpins)))
            .As<IStateMachineStateController>()
            .InstancePerLifetimeScope();
        
        // Each transition controller pairs a worker with a TransitionIndex built from a transition
        // type and its from and to state names. All four are exposed as ITransitionController, so
        // resolving a collection returns every one of them.
        builder
            .RegisterType<WorkerTransitionController>()
            .WithParameter(ResolvedParameter.ForNamed<IWorker>(FreeSpinWinLine))
            .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", nameof(EndOfFreeSpins))))
            .As<ITransitionController>()
            .InstancePerLifetimeScope();
        
        builder
            .RegisterType<WorkerTransitionController>()
            .WithParameter(ResolvedParameter.ForNamed<IWorker>(FreeSpinWinLine))
            .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
            .As<ITransitionController>()
            .InstancePerLifetimeScope();
        
        // The init-to-recovery transition runs the recovery worker.
        builder
            .RegisterType<WorkerTransitionController>()
            .WithParameter(ResolvedParameter.ForNamed<IWorker>(FreeSpinsRecovery))
            .WithParameter(TypedParameter.From(
                TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>(
                    "InitGame", 
                    "FreeSpinRecovery")
            ))
            .As<ITransitionController>()
            .InstancePerLifetimeScope();
        
        // Reaching the scatter state from a stop runs the free spins start worker.
        builder
            .RegisterType<WorkerTransitionController>()
            .WithParameter(ResolvedParameter.ForNamed<IWorker>(FreeSpinsStart))
            .WithParameter(TypedParameter.From(
                TransitionIndex.FromType<StopToScatter<SpinResponse>>(
                    "Stop", 
                    "Scatter")
            ))
            .As<ITransitionController>()
            .InstancePerLifetimeScope();
    }

    /// <summary>
    /// Constant names shared by the worker registrations and the named lookups; each value equals
    /// its own member name.
    /// </summary>
    public static class Workers
    {
        public const string FreeSpinsStart = nameof(FreeSpinsStart);
        public const string FreeSpinsEnd = nameof(FreeSpinsEnd);
        public const string FreeSpinWinLine = nameof(FreeSpinWinLine);
        public const string FreeSpinsRecovery = nameof(FreeSpinsRecovery);
        public const string RegularWinLine = nameof(RegularWinLine);
        public const string ScatterWinLine = nameof(ScatterWinLine);
    }
}
