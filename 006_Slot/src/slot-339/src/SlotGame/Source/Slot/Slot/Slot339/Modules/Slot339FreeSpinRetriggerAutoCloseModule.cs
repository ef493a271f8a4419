/*
 * Exposes a game-339 retrigger controller as IFreeSpinReTriggerPopupController, one per lifetime
 * scope. It also wraps every IFreeSpinStartPopupController the container resolves in
 * FreeSpinsStartReTriggerPopupControllerDecorator, so consumers receive the decorator rather than
 * the inner controller.
 */
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.Common;
using TelmeRia.Slot.Slot.Slot339.FreeSpins.Popups;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    public class Slot339FreeSpinRetriggerAutoCloseModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // ExternallyOwned means the container never disposes these instances. With no lifetime
            // set, each resolve creates a new one.
            builder.RegisterType<Slot339FreeSpinsReTriggerAutoClosePopupController>().ExternallyOwned();
            
            builder.RegisterType<Slot339FreeSpinsReTriggerAutoCloseController>()
                .As<IFreeSpinReTriggerPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterDecorator<FreeSpinsStartReTriggerPopupControllerDecorator, IFreeSpinStartPopupController>();
        }
    }
}
