/*
 * Registers the free-spins popups and controllers with Autofac. These are the shared popup module,
 * and separate-popup modules for start, retrigger, end win and end no win. Also registered are the
 * custom indicator with its counter config, a multiplier provider, and the start and retrigger
 * controllers.
 */
using Autofac;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Slot.Slot.Slot367.Counter;
using TelmeRia.Slot.Slot.Slot367.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.FreeSpins.Retrigger;
using TelmeRia.Slot.Slot.Slot367.FreeSpins.StartFreeSpins;

namespace TelmeRia.Slot.Slot.Slot414.Module
{
    public class Slot414FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            // Start
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.SeparatePopups)
            );

            // ReTrigger
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.Unskippable)
            );

            // End Win
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.SeparatePopups)
            );

            // End No Win
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.SeparatePopups)
            );

            builder.RegisterModule(new CustomFreeSpinsIndicatorModule());

            // The indicator module receives this counter config when it requests
            // ICustomFreeSpinsIndicatorConfig, one instance per lifetime scope.
            builder.RegisterType<Slot367FreeSpinsCounterConfig>()
                .As<ICustomFreeSpinsIndicatorConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot357FreeSpinsMultiplierProvider>()
                .InstancePerLifetimeScope();

            // Start
            builder.RegisterType<Slot367SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController>()
                .ExternallyOwned();

            // The popup controller above is ExternallyOwned, so Autofac never disposes it. This
            // controller is exposed only as IFreeSpinStartPopupController and is shared within a
            // lifetime scope.
            builder.RegisterType<Slot367FreeSpinsStartAutoCloseWithButtonController>()
                .As<IFreeSpinStartPopupController>()
                .InstancePerLifetimeScope();

            // Retrigger
            builder.RegisterType<Slot367FreeSpinsReTriggerAutoClosePopupController>()
                .ExternallyOwned();

            // Mirrors the start pair: the retrigger popup controller resolves as itself and is not
            // disposed by the container, while this one serves IFreeSpinReTriggerPopupController
            // per lifetime scope.
            builder.RegisterType<Slot367FreeSpinsReTriggerAutoCloseController>()
                .As<IFreeSpinReTriggerPopupController>()
                .InstancePerLifetimeScope();
        }
    }
}
