/*
 * Wires the end-of-free-spins step. It registers the end popup controllers, a worker named
 * "FreeSpinsEnd", and a WorkerStateMachineController that runs that worker for the
 * "EndOfFreeSpins" state.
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
    public class Slot283FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // No lifetime is given, so Autofac's default applies and each resolve gets a new
            // instance. ExternallyOwned keeps the container from disposing it.
            builder.RegisterType<Slot283FreeSpinsEndController>()
                .As<IFreeSpinEndPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot283FreeSpinsEndPopupController>()
                .ExternallyOwned();

            RegisterWorkers(builder);
            RegisterStmControllers(builder);
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            builder.RegisterType<Slot283FreeSpinsEndWorker>()
                .Named<IWorker>("FreeSpinsEnd")
                .InstancePerLifetimeScope();
        }

        private void RegisterStmControllers(ContainerBuilder builder)
        {
            // The name in ResolvedParameter must match the Named registration in RegisterWorkers
            // exactly. Otherwise this controller's worker parameter will not resolve. The string
            // goes to the constructor's string parameter.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinsEnd"))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
