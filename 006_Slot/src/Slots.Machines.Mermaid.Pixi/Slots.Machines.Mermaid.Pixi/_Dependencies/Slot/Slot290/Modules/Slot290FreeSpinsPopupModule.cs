/*
 * Builds the Slot290 free-spin popups from shared popup modules. It wraps the start and end popup
 * controllers in footer lock and unlock decorators and supplies a Slot290 start popup controller.
 */
using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Slot.Slot.Slot290.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
	public class Slot290FreeSpinsPopupModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			//common

			builder.RegisterModule<FreeSpinPopupsCommonModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
			builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
			
			// Autofac wraps every resolved IFreeSpinStartPopupController in this decorator, and
			// the next line does the same for the end controller.
			builder.RegisterDecorator<Slot290FreeSpinsStartPopupControllerFooterLockerDecorator, IFreeSpinStartPopupController>();
			builder.RegisterDecorator<Slot290FreeSpinsEndControllerFooterUnlockDecorator, IFreeSpinEndPopupController>();
				
			// It is registered after the shared modules, so it becomes the default if they also
			// register MultipleStatesFreeSpinsStartPopupController. ExternallyOwned keeps the
			// container from disposing it.
			builder.RegisterType<Slot290FreeSpinsStartPopupController>()
				.As<MultipleStatesFreeSpinsStartPopupController>()
				.ExternallyOwned();
		}
	}
}
