using Autofac;

namespace TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator
{
    /// <summary>
    /// The free spins counter: its controller (a machine may register its own after this) and the component that drives
    /// it; the machine registers the counter's config (<see cref="ICustomFreeSpinsIndicatorConfig"/>).
    /// </summary>
    public class CustomFreeSpinsIndicatorModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CustomFreeSpinsIndicatorController>()
                .As<ICustomFreeSpinsIndicatorController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CustomFreeSpinsIndicatorComponent>()
                .InstancePerLifetimeScope();

            // the free spins' workers' steps that show the counter (at the start, and restored)
            builder.Register(c => new CustomFreeSpinsIndicatorShowWorker(c.Resolve<ICustomFreeSpinsIndicatorController>(), false))
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>("Indicator_Show").InstancePerLifetimeScope();
            builder.Register(c => new CustomFreeSpinsIndicatorShowWorker(c.Resolve<ICustomFreeSpinsIndicatorController>(), true))
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>("Indicator_Restore").InstancePerLifetimeScope();
        }
    }
}
