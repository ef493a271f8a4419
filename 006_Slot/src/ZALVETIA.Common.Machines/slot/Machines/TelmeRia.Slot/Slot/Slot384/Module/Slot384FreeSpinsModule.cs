/*
 * Wires the free-spin flow for this slot: the shared popup module, the click-closed start,
 * retrigger, end-win and end-no-win popups, a custom counter indicator, and this slot's
 * mode-selection controllers. A worker state-machine controller is also bound to the named worker
 * that shows the trigger popup.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot384.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot384.Module
{
    public class Slot384FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Click));
            
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.Click));
            
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Click));
            
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Click));

            builder.RegisterModule(new CustomFreeSpinsIndicatorModule());            
            // The indicator config is a class from the Slot390 config namespace, shared per
            // lifetime scope.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();

            // Because this is ExternallyOwned, the container will not dispose this controller, so
            // whoever resolves it must.
            builder
                .RegisterType<Slot384SeparatePopupsFreeSpinsSelectorPopupController>()
                .ExternallyOwned();
            
            builder.RegisterType<Slot384FreeSpinsStartSelectionController>()
                .As<IFreeSpinStartPopupController>()
                .InstancePerLifetimeScope();

            // The named parameter picks the IWorker registered under that key, and TypedParameter
            // supplies "Scatter" to the constructor parameter of type string.
            builder
              .RegisterType<WorkerStateMachineController>()
              .As<IStateMachineStateController>()
              .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"))
              .WithParameter(TypedParameter.From("Scatter"))
              .InstancePerLifetimeScope();

            // This is registered after CustomFreeSpinsIndicatorModule, so if that module also
            // registers ICustomFreeSpinsIndicatorController, this registration wins a single
            // resolve.
            builder.RegisterType<Slot384CustomFreeSpinsIndicatorController>()
                .As<ICustomFreeSpinsIndicatorController>()
                .InstancePerLifetimeScope();
        }
    }
}
