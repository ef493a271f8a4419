/*
 * Registers the Slot409 bowl progressive and scatter execution controllers, components and data
 * provider. Each is shared within a lifetime scope and can only be resolved by its concrete type,
 * because none is registered under an interface.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using TelmeRia.Slot.Slot.Slot409.ScatLogic;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409BowlProgressiveModule : Autofac.Module
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot409BowlProgressiveController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409ScatterExecutionController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409ScatterExecutionComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409BowlProgressiveComponent>()
                .InstancePerLifetimeScope();

            // TypedParameter matches by type, not by name, so "ProgressPanelComponent" goes to the
            // controller's string constructor parameter.
            builder.RegisterType<Slot409BowlController>()
                .WithParameter(Autofac.TypedParameter.From("ProgressPanelComponent"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409BowlProgressiveDataProvider>()
                .InstancePerLifetimeScope();

        }
    }
}
