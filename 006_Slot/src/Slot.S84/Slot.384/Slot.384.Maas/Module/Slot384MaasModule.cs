/*
 * Registers the Slot384 API, service and response types with Autofac. The two response providers
 * are each registered once and exposed under several service types, so every consumer shares the
 * same holder.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot384.Api;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.Slot.Slot384.Services;

namespace TelmeRia.Slot.Slot.Slot384.Module
{
    public class Slot384MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            // ExternallyOwned means the container does not dispose these instances. With no
            // lifetime set, each resolution creates a new instance.
            builder
                .RegisterType<Slot384MaasApi>()
                .As<ISlot384MaasApi>()
                .ExternallyOwned();

            builder
                .RegisterType<Slot384Service>()
                .As<ISlot384Service>()
                .ExternallyOwned();

            builder
                .RegisterType<VellaTixResponseConverter>()
                .As<IVellaTixResponseConverter>()
                .ExternallyOwned();

            builder
                .RegisterType<TelmeRia.Slot.Slot.Slot384.Api.ApiService.Slot384MaasRequestConfiguration>()
                .As<TelmeRia.Shared.Maas.Request.Configuration.IMaasRequestRouteConfiguration>()
                .SingleInstance();
        
            // With SingleInstance and several As calls, all four service types resolve to one
            // object. A value written through the writable interface is therefore seen by readers
            // of the others.
            builder
                .RegisterType<WritableResponseProvider<Slot384MaasStartGameModel>>()
                .As<IResponseProvider<IStartGameRoutResponse>>()
                .As<IResponseProvider<Slot384MaasStartGameModel>>()
                .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                .As<IWritableResponseProvider<Slot384MaasStartGameModel>>()
                .SingleInstance();
            
            // The spin model likewise has one shared instance behind its base, typed and writable
            // interfaces.
            builder
                .RegisterType<WritableResponseProvider<Slot384MaasSpinModel>>()
                .As<IResponseProvider<IBaseMaasResponse>>()
                .As<IResponseProvider<Slot384MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot384MaasSpinModel>>()
                .SingleInstance();
        }
    }
}
