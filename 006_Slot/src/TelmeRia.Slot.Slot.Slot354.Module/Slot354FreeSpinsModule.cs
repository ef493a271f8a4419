/*
 * Wires the free-spins features into the container. It pulls in the shared free-spin popup
 * modules, and it sets up the start popup, the winning end popup and the no-win end popup so that
 * each closes only through its close button. It then registers the upgrade controller and data
 * provider, one instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot354.Features.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;

namespace TelmeRia.Slot.Slot.Slot354.Module
{
    public class Slot354FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.ByCloseButtonOnly));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.ByCloseButtonOnly));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.ByCloseButtonOnly));
            
            // The controller is registered only as its concrete type, so consumers must depend on
            // the class itself rather than an interface.
            builder.RegisterType<Slot354FreeSpinsUpgradeController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot354FreeSpinsUpgradeDataProvider>().As<ISlot354FreeSpinsUpgradeDataProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
