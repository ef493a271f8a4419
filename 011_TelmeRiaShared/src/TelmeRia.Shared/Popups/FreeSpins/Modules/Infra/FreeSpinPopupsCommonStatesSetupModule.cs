/*
 * Ties each free spins popup worker to a game state by registering WorkerStateMachineController
 * twice as IStateMachineStateController, each time with a named IWorker and a state name string.
 * The worker names must match the ones FreeSpinPopupsCommonModule gives its workers, so that
 * module belongs in the same container.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Infra
{
    /// <summary>The game states that show the free spins popups: Scatter the start popup, EndOfFreeSpins the end popup.</summary>
    public class FreeSpinPopupsCommonStatesSetupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // There is no PreserveExistingDefaults, so the later registration becomes the default
            // and resolving IEnumerable<IStateMachineStateController> yields both.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"))
                .WithParameter(TypedParameter.From("Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
