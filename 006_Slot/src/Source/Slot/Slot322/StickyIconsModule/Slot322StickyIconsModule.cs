/*
 * Autofac module that registers the sticky icons controller, the loader, and the icon position
 * providers reused from slots 270 and 292. Each gets one instance per lifetime scope.
 */
using System.Linq;
using Autofac;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot292;

namespace TelmeRia.Slot.Slot.Slot322.StickyIconsModule
{
    public class Slot322StickyIconsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot322StickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot270IconsPositionProvider>().As<ISlotIconsPositionProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot292IconPositionIndexProvider>().As<ISlotIconPositionIndexProvider>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot322StickyIconsLoader>()
                .As<ISlot322StickyIconsLoader>()
                .InstancePerLifetimeScope()
                .WithParameters(new[] { "StickyHolder"  }
                    .Select((i, index) => new PositionalParameter(index, i)));
        }
    }
}
