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

            // the re-spins' workers' steps of the counter (shown at the start, restored, re-triggered)
            builder.Register(c => new CustomReSpinsIndicatorShowWorker(c.Resolve<ICustomReSpinsIndicatorController>(), false))
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>("Respins_Indicator_Show").InstancePerLifetimeScope();
            builder.Register(c => new CustomReSpinsIndicatorShowWorker(c.Resolve<ICustomReSpinsIndicatorController>(), true))
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>("Respins_Indicator_Restore").InstancePerLifetimeScope();
            builder.RegisterType<CustomReSpinsIndicatorRetriggerWorker>()
                .Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>("Respins_Indicator_Retrigger").InstancePerLifetimeScope();
        }
    }
}
