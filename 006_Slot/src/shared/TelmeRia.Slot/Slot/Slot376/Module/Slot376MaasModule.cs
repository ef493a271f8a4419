/*
 * Registers this slot's API, service and response converter, its request route configuration, and
 * one writable response provider each for the start-game and spin models. Each provider is a
 * single instance exposed under several interfaces. Whatever is written through the writable
 * interface is therefore seen by every reader that resolves any of the others.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Slot.BuyBonus.Service;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.FirstOpen.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot376.Api;
using TelmeRia.Slot.Slot.Slot376.Api.ApiService;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Services;

namespace TelmeRia.Slot.Slot.Slot376.Module;

public class Slot376MaasModule : Autofac.Module
{
    protected override void Load(ContainerBuilder builder)
    {
        base.Load(builder);
        
        // ExternallyOwned means the container never disposes these instances, so their owner must.
        builder.RegisterType<Slot376MaasApi>()
            .As<ISlot376MaasApi>()
            .ExternallyOwned();
        
        builder.RegisterType<Slot376Service>()
            .As<ISlot376Service>()
            .ExternallyOwned();

        builder.RegisterType<VellaTixResponseConverter>()
            .As<IVellaTixResponseConverter>()
            .ExternallyOwned();
        
        builder.RegisterType<Slot376MaasRequestConfiguration>()
            .As<IMaasRequestRouteConfiguration>()
            .SingleInstance();
        
        // A single instance serves all six services, so every start-game feature reads the same
        // response object.
        builder.RegisterType<WritableResponseProvider<Slot376MaasStartGameModel>>()
            .As<IResponseProvider<Slot376MaasStartGameModel>>()
            .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
            .As<IResponseProvider<IFirstOpenFeatureModel>>()
            .As<IResponseProvider<IBuyBonusStartGameModel>>()
            .As<IResponseProvider<IStartGameRoutResponse>>()
            .As<IWritableResponseProvider<Slot376MaasStartGameModel>>()
            .SingleInstance();
        
        // The same pattern applies to spin responses: four services share one instance.
        builder.RegisterType<WritableResponseProvider<Slot376MaasSpinModel>>()
            .As<IResponseProvider<Slot376MaasSpinModel>>()
            .As<IResponseProvider<IBaseMaasResponse>>()
            .As<IWritableResponseProvider<Slot376MaasSpinModel>>()
            .As<IResponseProvider<IBuyBonusTriggeredModel>>()
            .SingleInstance();
    }
}
