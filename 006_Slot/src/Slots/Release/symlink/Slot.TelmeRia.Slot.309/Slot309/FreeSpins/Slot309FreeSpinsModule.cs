/*
 * Wires free spins for this slot into Autofac. It pulls in the shared free-spin popup modules and
 * registers the four workers under names. It then binds each worker to a game state machine
 * transition or state through the generic worker controllers. The names given in RegisterWorkers
 * must match the ones resolved in RegisterStmControllers, or a controller will fail to find its
 * worker. Popup controllers are registered as externally owned, so the container does not dispose
 * them.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using Autofac.Core;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins;

public class Slot309FreeSpinsModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.RegisterModule<FreeSpinPopupsCommonModule>();
        builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
        builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
        
        // Named parameters are resolved when the controllers are built, not when they are
        // registered, so controllers can be registered before the workers they name.
        RegisterStmControllers(builder);
        RegisterWorkers(builder);
        
        // The Slot307 end controller is reused here as the end popup controller.
        builder.RegisterType<Slot307FreeSpinsEndController>()
                .As<IFreeSpinEndPopupController>()
                .ExternallyOwned();
        
        builder.RegisterType<Slot307FreeSpinsEndPopupController>()
                .ExternallyOwned();

        builder.RegisterType<Slot309SuperFreeSpinsWinLineAnimator>()
            .ExternallyOwned();
        
        builder.RegisterType<Slot309StartPopupSuperFreeSpinsController>()
            .As<IFreeSpinStartPopupController>()
            .ExternallyOwned();
        
        builder.RegisterType<Slot309SuperFreeSpinsStartPopupController>()
            .ExternallyOwned();
    }

    private void RegisterWorkers(ContainerBuilder builder)
    {
        // With InstancePerLifetimeScope, controllers that resolve the same name within one scope
        // share a single worker instance, so both transitions into Scatter get the same start
        // worker.
        builder.RegisterType<Slot309FreeSpinsStartWorker>()
               .Named<IWorker>("FreeSpinsStart")
               .InstancePerLifetimeScope();

       builder.RegisterType<Slot309FreeSpinsRecoveryWorker>()
               .Named<IWorker>("FreeSpinsRecovery")
               .InstancePerLifetimeScope();

       builder.RegisterType<Slot309FreeSpinsEndWorker>()
               .Named<IWorker>("FreeSpinsEnd")
               .InstancePerLifetimeScope();

       builder.RegisterType<Slot309FreeSpinAfterStopWorker>()
               .Named<IWorker>("FreeSpinWinLine")
               .InstancePerLifetimeScope();
    }

    private void RegisterStmControllers(ContainerBuilder builder)
    {
        // Runs the start worker when a stop leads into Scatter.
        builder.RegisterType<WorkerTransitionController>()
               .As<ITransitionController>()
               .InstancePerLifetimeScope()
               .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinsStart"))
               .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")));

       // Runs the same start worker when game init leads straight into Scatter.
       builder.RegisterType<WorkerTransitionController>()
               .As<ITransitionController>()
               .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinsStart"))
               .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToScatter<SpinResponse>>("InitGame", "Scatter")))
               .InstancePerLifetimeScope();

        // Runs the recovery worker when game init goes into FreeSpinRecovery.
        builder.RegisterType<WorkerTransitionController>()
               .As<ITransitionController>()
               .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinsRecovery"))
               .WithParameter(TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
               .InstancePerLifetimeScope();

        // Runs the end worker from a state controller for the EndOfFreeSpins state rather than
        // from a transition.
        builder.RegisterType<WorkerStateMachineController>()
               .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinsEnd"))
               .WithParameter(TypedParameter.From("EndOfFreeSpins"))
               .As<IStateMachineStateController>()
               .InstancePerLifetimeScope();
        
        // Runs the after-stop worker on every stop that continues into another free spin.
        builder.RegisterType<WorkerTransitionController>()
               .As<ITransitionController>()
               .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinWinLine"))
               .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
               .InstancePerLifetimeScope();
    }
}
