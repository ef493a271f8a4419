/*
 * Wires the free-spins start and retrigger step. It registers the start popup controller, a worker
 * named "FreeSpinsStart", and a WorkerStateMachineController that runs that worker for the
 * "Scatter" state.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot283.Controllers;
using TelmeRia.Slot.Slot.Slot283.Workers;

namespace TelmeRia.Slot.Slot.Slot283.Modules
{
    public class Slot283ReTriggerModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Unlike the end-popup controllers, this one lives per lifetime scope and is not
            // marked ExternallyOwned. The container therefore owns its disposal.
            builder.RegisterType<Slot283FreeSpinsReTriggerPopupController>()
                .As<IFreeSpinStartPopupController>()
                .InstancePerLifetimeScope();

            RegisterWorkers(builder);
            RegisterStmControllers(builder);
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot283FreeSpinsStartWorker>()
                .Named<IWorker>("FreeSpinsStart")
                .InstancePerLifetimeScope();
        }

        private void RegisterStmControllers(ContainerBuilder builder)
        {
            // "FreeSpinsStart" must match the name used in RegisterWorkers. The string parameter
            // ties this controller to the "Scatter" state.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinsStart"))
                .WithParameter(TypedParameter.From("Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
