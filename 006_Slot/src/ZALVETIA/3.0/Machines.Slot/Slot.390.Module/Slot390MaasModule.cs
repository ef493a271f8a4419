/*
 * Registers the Maas API client, its service, the request route configuration and two response
 * providers for this slot. The service, route configuration and providers are single instances for
 * the container, while the API client is built per resolution.
 */
namespace TelmeRia.Slot.Slot.Slot390.Module
{
    using Autofac;

    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Maas.Model;
    using TelmeRia.Shared.Maas.Request.Configuration;
    using TelmeRia.Slot.Slot.Slot390.Api;
    using TelmeRia.Slot.Slot.Slot390.Api.ApiService;
    using TelmeRia.Slot.Slot.Slot390.Model;

    public class Slot390MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // ExternallyOwned with no lifetime setting, so every resolution creates a new client
            // that the container does not dispose.
            builder.RegisterType<Slot390MaasApi>()
                   .As<ISlot390MaasApi>()
                   .ExternallyOwned();

            builder.RegisterType<Slot390Service>()
                   .As<ISlot390Service>()
                   .SingleInstance();

            builder.RegisterType<Slot390MaasRequestConfiguration>()
                   .As<IMaasRequestRouteConfiguration>()
                   .SingleInstance();

            // One shared instance answers every listed service, so writers and readers reach the
            // same object. The start-game provider below also serves the communal jackpot bonus
            // interface.
            builder.RegisterType<WritableResponseProvider<Slot390MaasSpinModel>>()
                   .As<IResponseProvider<IBaseMaasResponse>>()
                   .As<IResponseProvider<Slot390MaasSpinModel>>()
                   .As<IWritableResponseProvider<Slot390MaasSpinModel>>()
                   .SingleInstance();

            builder.RegisterType<WritableResponseProvider<Slot390StartGameModel>>()
                   .As<IResponseProvider<IStartGameRoutResponse>>()
                   .As<IResponseProvider<Slot390StartGameModel>>()
                   .As<IWritableResponseProvider<Slot390StartGameModel>>()
                   .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                   .SingleInstance();
        }
    }
}
