/*
 * Registers the API, service and response converter as externally owned, so the container never
 * disposes them. The request route configuration and both response providers are registered as
 * single instances for the whole container.
 */
using Autofac;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot369.Api;
using TelmeRia.Slot.Slot.Slot369.Api.Configurations;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.Services;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;

namespace TelmeRia.Slot.Slot.Slot369.Modules {
  public class Slot369MaasModule : Module {
    protected override void Load(ContainerBuilder builder) {
      builder.RegisterType<Slot369MaasApi>()
        .As<ISlot369MaasApi>()
        .ExternallyOwned();

      builder.RegisterType<Slot369Service>()
        .As<ISlot369Service>()
        .ExternallyOwned();

      builder.RegisterType<VellaTixResponseConverter>()
        .As<IVellaTixResponseConverter>()
        .ExternallyOwned();

      builder.RegisterType<Slot369MaasRequestConfiguration>()
        .As<IMaasRequestRouteConfiguration>()
        .SingleInstance();

      // One provider instance is exposed under three interfaces. Whatever is written through the
      // writable interface is therefore read by both the start-game consumers and the communal
      // jackpot bonus consumers.
      builder.RegisterType<WritableResponseProvider<Slot369MaasStartGameModel>>()
        .As<IResponseProvider<Slot369MaasStartGameModel>>()
        .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
        .As<IWritableResponseProvider<Slot369MaasStartGameModel>>()
        .SingleInstance();

      // The spin response provider is likewise one shared object for both reading and writing.
      builder.RegisterType<WritableResponseProvider<Slot369MaasSpinModel>>()
        .As<IResponseProvider<Slot369MaasSpinModel>>()
        .As<IWritableResponseProvider<Slot369MaasSpinModel>>()
        .SingleInstance();
    }
  }
}
