using Autofac;

namespace TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator
{
    /// <summary>
    /// The re-spins counter: its controller (a machine may register its own after this) and the component that drives it;
    /// the machine registers the counter's config (<see cref="ICustomReSpinsIndicatorConfig"/>).
    /// </summary>
    public class CustomReSpinsIndicatorModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CustomReSpinsIndicatorController>()
                .As<ICustomReSpinsIndicatorController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CustomReSpinsIndicatorComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
