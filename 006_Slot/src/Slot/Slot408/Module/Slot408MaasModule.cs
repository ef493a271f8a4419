/*
 * Registers this machine's API, service, response converter, request route configuration and the
 * two shared response providers in the Autofac container.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot408.Api;
using TelmeRia.Slot.Slot.Slot408.Api.ApiService;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Services;

namespace TelmeRia.Slot.Slot.Slot408.Module
{
    public class Slot408MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // ExternallyOwned leaves disposal of these instances to the caller rather than the
            // container.
            builder.RegisterType<Slot408MaasApi>()
                .As<ISlot408MaasApi>()
                .ExternallyOwned();

            builder.RegisterType<Slot408Service>()
                .As<ISlot408Service>()
                .ExternallyOwned();

            builder.RegisterType<VellaTixResponseConverter>()
                .As<IVellaTixResponseConverter>()
                .ExternallyOwned();
            
            // One route configuration is shared for the container's lifetime.
            builder.RegisterType<Slot408MaasRequestConfiguration>()
                .As<IMaasRequestRouteConfiguration>()
                .SingleInstance();
            
            // One container-wide provider serves all four service types, so a start-game model
            // written through the writable interface is what every reader interface returns.
            builder.RegisterType<WritableResponseProvider<Slot408MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.IStartGameRoutResponse>>()
                .As<IResponseProvider<Slot408MaasStartGameModel>>()
                .As<IWritableResponseProvider<Slot408MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.ICommunalJackpotBonusProvider>>()
                .SingleInstance();

            // Likewise one spin provider, so the popup controller and landing component read the
            // same instance the writer fills.
            builder.RegisterType<WritableResponseProvider<Slot408MaasSpinModel>>()
                .As<IResponseProvider<Shared.Maas.Model.IBaseMaasResponse>>()
                .As<IResponseProvider<Slot408MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot408MaasSpinModel>>()
                .SingleInstance();
        }
    }
}
