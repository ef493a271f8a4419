/*
 * Registers three Slot408 controller types with Autofac: the fly icons, scatter collect and nudge
 * controllers. Each resolves to one shared instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using TelmeRia.Slot.Slot.Slot408.Progression;

namespace TelmeRia.Slot.Slot.Slot408.Module
{
    public class Slot408FlyIconsModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot408FlyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot408ScatterCollectController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot408NudgeController>().InstancePerLifetimeScope();
        }
    }
}
