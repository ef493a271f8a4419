using Autofac;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Maas.Response.Processing;

namespace TelmeRia.Shared.Maas.Modules
{
    /// <summary>
    /// What every Maas machine's scope shares: the request guids kept per route, the request dto builders and
    /// providers, the route configurations' provider, the raw response processor, and the converters of the Maas
    /// responses (view reels, win lines, progress) that the machines' route providers take.
    /// </summary>
    public class MaasCommonSlotBuilderModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<RequestGuidManager>().As<IRequestGuidManager>().InstancePerLifetimeScope();
            builder.RegisterType<MaasLastRequestGuidProvider>().As<ILastRequestGuidProvider>().InstancePerLifetimeScope();
            builder.RegisterType<MaasRequestDtoProvider>().As<IMaasRequestDtoProvider>().As<IMaasRequestDtoRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<MaasRequestDtoBuilderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<MaasRequestConfigurationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<RawResponseProcessor>().As<IRawResponseProcessor>().InstancePerLifetimeScope();

            builder.RegisterType<ViewReelsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<WinLinesProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressStateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressUpdateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressByBetProvider>().InstancePerLifetimeScope();
        }
    }
}
