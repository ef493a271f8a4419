/*
 * Assembles the Slot355 free-spin presentation from shared Autofac modules: the common popup
 * module, separate start, retrigger and end popups, and a custom free-spins indicator. Each popup
 * module is given its own closing behaviour.
 */
using Autofac;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot355.Module
{
    public class Slot355FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            // The start popup and both end popups close manually; only the retrigger popup at the
            // next line uses a separate visible timer.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Manual));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.SeparateVisibleTimer));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Manual));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Manual));

            builder.RegisterModule(new CustomFreeSpinsIndicatorModule());
            // The indicator module's config is supplied by the Slot390 counter config type,
            // registered under ICustomFreeSpinsIndicatorConfig.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();
        }
    }
}
