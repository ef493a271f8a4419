/*
 * Adds the free-spin popups and counter indicator to Autofac through shared modules. These cover
 * the common popup infrastructure, separate start, end-with-win and end-without-win popups, and a
 * custom free-spins indicator.
 */
namespace TelmeRia.Slot.Slot.Slot377.Module
{
    using Autofac;

    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
    using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
    using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

    public class Slot377FreeSpinsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            // All three popups use the same closing structure, with a separate button and overlay.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.SeparateButtonAndOverlay));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.SeparateButtonAndOverlay));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.SeparateButtonAndOverlay));

            builder.RegisterModule(new CustomFreeSpinsIndicatorModule());
            // The indicator's settings come from the Slot390 counter config class, one instance
            // per lifetime scope.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();
        }
    }
}
