/*
 * Assembles the slot 311 free-spin popups from shared popup modules and adds footer-related
 * decorators around the start and end popup controllers.
 */
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Slot.Slot.Slot290.FreeSpins;
using TelmeRia.Slot.Slot.Slot311.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;

namespace TelmeRia.Slot.Slot.Slot311.Modules
{
    public class Slot311FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();

            // Register decorators
            builder.RegisterDecorator<Slot290FreeSpinsStartPopupControllerFooterLockerDecorator, IFreeSpinStartPopupController>();
            // Both end-controller decorators apply in registration order. The slot 311 lock
            // decorator wraps the end controller, and the slot 290 unlock decorator wraps that, so
            // callers reach the unlock decorator first.
            builder.RegisterDecorator<Slot311FreeSpinsEndControllerFooterLockDecorator, IFreeSpinEndPopupController>();
            builder.RegisterDecorator<Slot290FreeSpinsEndControllerFooterUnlockDecorator, IFreeSpinEndPopupController>();
        }
    }
}
