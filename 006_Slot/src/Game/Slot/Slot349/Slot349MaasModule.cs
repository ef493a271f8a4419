/*
 * Registers the Slot349 server-facing parts with Autofac: the API client, the game service, the
 * response converter, a route configuration, and shared response holders for the start-game and
 * spin models. Code that writes a server response and code that reads it resolve the same holder
 * object.
 */
#region using

using Autofac;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot349.Api;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot349.Api.ApiService;
using TelmeRia.Slot.Slot.Slot349.Model;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using TelmeRia.Slot.Slot.Slot349.Services;

#endregion

namespace TelmeRia.Slot.Slot.Slot349.Module
{
    public class Slot349MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<Slot349MaasApi>().As<ISlot349MaasApi>().ExternallyOwned();
            builder.RegisterType<Slot349Service>().As<ISlot349Service>().ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
            builder.RegisterType<Slot349MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();

            // One registration is exposed as three services. With SingleInstance, the writer, the
            // start-game reader and the communal jackpot bonus reader all receive one shared
            // instance per container.
            builder.RegisterType<WritableResponseProvider<Slot349MaasStartGameModel>>().As<IResponseProvider<Slot349MaasStartGameModel>>().As<IResponseProvider<ICommunalJackpotBonusProvider>>().As<IWritableResponseProvider<Slot349MaasStartGameModel>>().SingleInstance();
            builder.RegisterType<WritableResponseProvider<Slot349MaasSpinModel>>().As<IResponseProvider<Slot349MaasSpinModel>>().As<IWritableResponseProvider<Slot349MaasSpinModel>>().SingleInstance();
        }
    }
}
