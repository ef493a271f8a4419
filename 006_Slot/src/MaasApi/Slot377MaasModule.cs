/*
 * Autofac module registering this slot's MAAS services. The API, service and response converter
 * get a new instance per resolve and are externally owned, so the container won't dispose them.
 * The request route configuration and both writable response providers are single instances. Each
 * provider is exposed under several interfaces.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot377.Api;
using TelmeRia.Slot.Slot.Slot377.Api.ApiService;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Services;

namespace TelmeRia.Slot.Slot.Slot377.Module
{
    public class Slot377MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot377MaasApi>().As<ISlot377MaasApi>().ExternallyOwned();
            builder.RegisterType<Slot377Service>().As<ISlot377Service>().ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();

            builder.RegisterType<Slot377MaasRequestConfiguration>()
                .As<IMaasRequestRouteConfiguration>()
                .SingleInstance();

            // All four services resolve to one instance, so a response written through the
            // writable interface is held by the same object the read-only views return.
            builder.RegisterType<WritableResponseProvider<Slot377MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.IStartGameRoutResponse>>()
                .As<IResponseProvider<Slot377MaasStartGameModel>>()
                .As<IWritableResponseProvider<Slot377MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.ICommunalJackpotBonusProvider>>()
                .SingleInstance();
            
            // Same pattern for spin responses, which are also readable generically as
            // IBaseMaasResponse.
            builder.RegisterType<WritableResponseProvider<Slot377MaasSpinModel>>()
                .As<IResponseProvider<Shared.Maas.Model.IBaseMaasResponse>>()
                .As<IResponseProvider<Slot377MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot377MaasSpinModel>>()
                .SingleInstance();
        }
    }
}
