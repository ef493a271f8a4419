/*
 * Adds one state-machine state controller whose worker is the IWorker registered under the name
 * Popup_TriggerFreeSpins_ShowPopup. TypedParameter.From("Scatter") fills every string constructor
 * parameter with Scatter, and one instance is shared per lifetime scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    internal class Slot339FreeSpinPopupsCommonStatesSetupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"))
                .WithParameter(TypedParameter.From("Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
