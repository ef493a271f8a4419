/*
 * Registers with Autofac the slot 409 API service, game service, response converter and route
 * configuration, plus shared response providers for the start-game and spin models. Each response
 * provider is a single instance exposed under several service types, so the code that writes a
 * model and every reader of it resolve the same object and see the same data.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot409.Api.ApiService;
using TelmeRia.Slot.Slot.Slot409.Api.Dto;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Services;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409MaasModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // ExternallyOwned means the container does not dispose these instances when a scope
            // ends; whoever holds them is responsible for disposal.
            builder.RegisterType<Slot409MaasApi>().As<ISlot409MaasApi>().ExternallyOwned();
            builder.RegisterType<Slot409Service>().As<ISlot409Service>().ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
            builder.RegisterType<Slot409MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();

            // A single instance is exposed under three services, so the readable view, the
            // writable view and the communal-jackpot-bonus view all resolve to one object.
            builder
                .RegisterType<WritableResponseProvider<Slot409MaasStartGameModel>>()
                .As<IResponseProvider<Slot409MaasStartGameModel>>()
                .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                .As<IWritableResponseProvider<Slot409MaasStartGameModel>>()
                .SingleInstance();

            builder
                .RegisterType<WritableResponseProvider<Slot409MaasSpinModel>>()
                .As<IResponseProvider<Slot409MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot409MaasSpinModel>>()
                .SingleInstance();
        }
    }
}
