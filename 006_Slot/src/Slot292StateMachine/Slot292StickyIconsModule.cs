/*
 * Registers the Slot292 sticky-icon controllers, the loader and the position providers, each as
 * one instance per lifetime scope.
 */
using System.Linq;
using Autofac;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot292.StickyIcons;

namespace TelmeRia.Slot.Slot.Slot292.Modules
{
    public class Slot292StickyIconsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot292StickyIconsController>()
                .InstancePerLifetimeScope();

            // Registered only as its concrete type, so consumers must ask for
            // Slot292TemporaryStickyIconsController itself.
            builder.RegisterType<Slot292TemporaryStickyIconsController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot270IconsPositionProvider>()
                .As<ISlotIconsPositionProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot292IconPositionIndexProvider>()
                .As<ISlotIconPositionIndexProvider>()
                .InstancePerLifetimeScope();

            // Select's index turns the strings into positional constructor arguments: position 0
            // gets "StickyHolder" and position 1 gets "sticky_icons_". Reordering the loader's
            // constructor parameters would mismatch them.
            builder.RegisterType<Slot292StickyIconsLoader>().As<ISlot292StickyIconsLoader>()
                .InstancePerLifetimeScope().WithParameters(
                    new[]
                    {
                        "StickyHolder",
                        "sticky_icons_",
                    }.Select((i, index) => new PositionalParameter(index, i)));
        }
    }
}
