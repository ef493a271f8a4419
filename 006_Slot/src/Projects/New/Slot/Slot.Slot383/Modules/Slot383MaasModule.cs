/*
 * Registers the Slot383 API, service, scatter and converter types with Autofac, together with one
 * shared response provider each for start-game and spin responses. The container does not dispose
 * the types marked ExternallyOwned. Each provider is a single instance exposed under several
 * interfaces, so a write through the writable interface reaches every reader.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot383.Api;
using TelmeRia.Slot.Slot.Slot383.Api.ApiService;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Scatters;
using TelmeRia.Slot.Slot.Slot383.Services;

namespace TelmeRia.Slot.Slot.Slot383.Module
{
    public class Slot383MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            builder.RegisterType<Slot383MaasApi>().As<ISlot383MaasApi>().ExternallyOwned();
            builder.RegisterType<Slot383Service>().As<ISlot383Service>().ExternallyOwned();
            builder.RegisterType<Slot383ScatterCoinComponent>().ExternallyOwned();
            builder.RegisterType<Slot383ScatterConvertor>().ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
            // A single route configuration serves the whole container lifetime.
            builder.RegisterType<Slot383MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();
            // One instance sits behind all four service types, so jackpot and typed-bet lookups
            // see the same start-game data that the writer stores; separate registrations would
            // split the writer from its readers.
            builder.RegisterType<WritableResponseProvider<Slot383MaasStartGameModel>>()
                .As<IResponseProvider<Slot383MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.ICommunalJackpotBonusProvider>>()
                .As<IWritableResponseProvider<Slot383MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.Bet.ITypedBetModel>>()
                .SingleInstance();

            builder.RegisterType<WritableResponseProvider<Slot383MaasSpinModel>>()
                .As<IResponseProvider<Slot383MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot383MaasSpinModel>>()
                .SingleInstance();
        }
    }
}
