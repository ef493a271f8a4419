/*
 * Registers the Slot366 MAAS types with Autofac. The API, service and response converter get a new
 * instance per resolve and are left for their users to dispose, while the route configuration is
 * shared. Two writable response providers, one for the start-game model and one for the spin
 * model, are each exposed as a single shared object under several interfaces.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Slot.BuyBonus.Service;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.FirstOpen.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot366.Api;
using TelmeRia.Slot.Slot.Slot366.Api.ApiService;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using TelmeRia.Slot.Slot.Slot366.Services;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    public class Slot366MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // ExternallyOwned stops Autofac from disposing these instances when their lifetime
            // scope ends, so whoever resolves them has to handle disposal.
            builder.RegisterType<Slot366MaasApi>().As<ISlot366MaasApi>().ExternallyOwned();
            builder.RegisterType<Slot366Service>().As<ISlot366Service>().ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
            builder.RegisterType<Slot366MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();

            // Because of SingleInstance, every interface listed here resolves to the same provider
            // object, so readers of the narrower interfaces share one instance with code that
            // writes through IWritableResponseProvider; the spin provider below follows the same
            // pattern.
            builder.RegisterType<WritableResponseProvider<Slot366MaasStartGameModel>>()
                .As<IResponseProvider<Slot366MaasStartGameModel>>()
                .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                .As<IResponseProvider<IFirstOpenFeatureModel>>()
                .As<IResponseProvider<IStartGameRoutResponse>>()
                .As<IResponseProvider<IBuyBonusStartGameModel>>()
                .As<IResponseProvider<ITypedBetModel>>()
                .As<IWritableResponseProvider<Slot366MaasStartGameModel>>()
                .SingleInstance();
            builder.RegisterType<WritableResponseProvider<Slot366MaasSpinModel>>()
                .As<IResponseProvider<Slot366MaasSpinModel>>()
                .As<IResponseProvider<IBaseMaasResponse>>()
                .As<IResponseProvider<IBuyBonusTriggeredModel>>()
                .As<IWritableResponseProvider<Slot366MaasSpinModel>>()
                .SingleInstance();
        }
    }
}
