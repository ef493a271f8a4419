/*
 * Registers this slot's server-facing services with Autofac: the API, the slot service, a response
 * converter, the route configuration and the two response providers. The API, service and
 * converter are externally owned, so the container does not dispose them and their owner must. The
 * route configuration and both providers are single instances. Each provider is exposed under
 * several interfaces, so the code that writes a response and every reader that asks by a narrower
 * interface all share one object.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot379.Api;
using TelmeRia.Slot.Slot.Slot379.Api.ApiService;
using TelmeRia.Slot.Slot.Slot379.Model;
using TelmeRia.Slot.Slot.Slot379.Services;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;

namespace TelmeRia.Slot.Slot.Slot379.Module
{
    public class Slot379MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<Slot379MaasApi>().As<ISlot379MaasApi>().ExternallyOwned();
            builder.RegisterType<Slot379Service>().As<ISlot379Service>().ExternallyOwned();

            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
            builder.RegisterType<Slot379MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();

            // A writer using IWritableResponseProvider<Slot379MaasStartGameModel> updates what
            // readers get through the start-game, route and communal-jackpot provider interfaces.
            builder.RegisterType<WritableResponseProvider<Slot379MaasStartGameModel>>().As<IResponseProvider<Slot379MaasStartGameModel>>().As<IResponseProvider<IStartGameRoutResponse>>().As<IResponseProvider<ICommunalJackpotBonusProvider>>().As<IWritableResponseProvider<Slot379MaasStartGameModel>>().SingleInstance();
            // The spin provider is also exposed as IResponseProvider<IBaseMaasResponse>, so shared
            // code gets this slot's spin model without knowing its type.
            builder.RegisterType<WritableResponseProvider<Slot379MaasSpinModel>>().As<IResponseProvider<Slot379MaasSpinModel>>().As<IResponseProvider<IBaseMaasResponse>>().As<IWritableResponseProvider<Slot379MaasSpinModel>>().SingleInstance();
        }
    }
}
