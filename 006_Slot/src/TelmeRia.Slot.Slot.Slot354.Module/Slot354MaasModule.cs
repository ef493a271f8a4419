/*
 * Registers Slot354's server-communication types with Autofac, keeping the route configuration and
 * both response providers as container-wide single instances so every consumer reads the same
 * stored models.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot354.Api;
using TelmeRia.Slot.Slot.Slot354.Api.ApiService;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using TelmeRia.Slot.Slot.Slot354.Services;

namespace TelmeRia.Slot.Slot.Slot354.Module
{
    public class Slot354MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // ExternallyOwned stops the container from disposing these instances when a lifetime
            // scope ends, so whoever resolves them is responsible for their cleanup.
            builder.RegisterType<Slot354MaasApi>()
                .As<ISlot354MaasApi>()
                .ExternallyOwned();

            builder.RegisterType<Slot354Service>()
                .As<ISlot354Service>()
                .ExternallyOwned();

            builder.RegisterType<VellaTixResponseConverter>()
                .As<IVellaTixResponseConverter>()
                .ExternallyOwned();

            builder.RegisterType<Slot354MaasRequestConfiguration>()
                .As<IMaasRequestRouteConfiguration>()
                .SingleInstance();

            // One start-game provider instance answers all three interfaces, so a model written
            // through the writable interface is the one read through IResponseProvider, including
            // by consumers that ask only for ICommunalJackpotBonusProvider.
            builder.RegisterType<WritableResponseProvider<Slot354MaasStartGameModel>>()
                .As<IResponseProvider<Slot354MaasStartGameModel>>()
                .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                .As<IWritableResponseProvider<Slot354MaasStartGameModel>>()
                .SingleInstance();

            // The spin provider follows the same single-instance pattern without the jackpot
            // interface.
            builder.RegisterType<WritableResponseProvider<Slot354MaasSpinModel>>()
                .As<IResponseProvider<Slot354MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot354MaasSpinModel>>()
                .SingleInstance();
        }
    }
}
