using Autofac;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot277.AverageBet;
using TelmeRia.Slot.Slot.VellaTix.Services;

namespace TelmeRia.Slot.Slot.Slot277.Modules
{
    /// <summary>
    /// Slot 277's average bet: its controller and provider, the denomination bet it stands on (VellaTix's provider, which
    /// reads the start answer's denomination feature), and its indicator with the components that show it.
    /// </summary>
    public class Slot277AverageBetModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot277AverageBetController>().As<IAverageBetController>().InstancePerLifetimeScope();
            builder.RegisterType<VellaTixDenominationDataProvider>().As<IDenominationDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277AverageBetProvider>().As<IAverageBetDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277AverageBetIndicatorScreen>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277AverageBetIndicatorController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277AverageBetIndicatorInitComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277AverageBetIndicatorUpdateComponent>().InstancePerLifetimeScope();
        }
    }
}
