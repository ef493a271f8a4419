using Autofac;
using Slots.Common.Machines;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Maas.Services;

namespace TelmeRia.Shared.Maas.Modules
{
    /// <summary>
    /// The requests of a Maas slot: the request facade, the bets, the adapter of its responses to the old ones, the routes of its requests, the guid of the last request,
    /// the request dto builders and the request by alias.
    /// </summary>
    public class MaasSlotRequestsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SlotRequestFacade>().As<ISlotRequestFacade>().InstancePerLifetimeScope();
            builder.RegisterType<MaasBetService>().As<IMaasBetService>().InstancePerLifetimeScope();
            builder.RegisterType<MaasResponseAdapterService>().As<IMaasResponseAdapterService>().InstancePerLifetimeScope();
            builder.RegisterType<RequestRouteService>().As<IRequestRouteService>().InstancePerLifetimeScope();
            builder.RegisterType<MaasLastRequestGuidProvider>().As<ILastRequestGuidProvider>().InstancePerLifetimeScope();
            builder.RegisterType<MaasRequestDtoBuilderFactory>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<MaasRequestConfigurationProvider>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<MaasRequestBuilderFactory>().AsSelf().InstancePerLifetimeScope();

            builder.RegisterType<ProgressByBetProvider>().AsSelf().InstancePerLifetimeScope();
        }
    }
}
