using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Maas.Providers;

namespace TelmeRia.Shared.Maas.Modules
{
    /// <summary>A Maas slot whose progress goes by bet: the converter of the progress-by-bet dto to its model.</summary>
    public class MaasProgressByBetModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ProgressByBetProvider>().As<IProvider<ProgressionByBet, MaasProgressByBetModel>>().InstancePerLifetimeScope();
        }
    }
}
