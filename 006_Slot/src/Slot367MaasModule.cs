/*
 * Registers the Slot367 game's components with an Autofac container. The API, service and response
 * converter get a new instance on each resolve, while the route configuration and the start-game
 * and spin response providers are shared singletons.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot367.Api;
using TelmeRia.Slot.Slot.Slot367.Api.ApiService;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot367.Services;

namespace TelmeRia.Slot.Slot.Slot367.Module {
    public class Slot367MaasModule : global::Autofac.Module {
        protected override void Load(ContainerBuilder builder) {
            base.Load(builder);

            // ExternallyOwned means the container never disposes these instances, so whoever
            // resolves them owns their lifetime.
            builder.RegisterType<Slot367MaasApi>().As<ISlot367MaasApi>()
                   .ExternallyOwned();

            builder.RegisterType<Slot367Service>().As<ISlot367Service>().ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
            builder.RegisterType<Slot367MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>()
                   .SingleInstance();

            // One shared instance answers all three interfaces, so a model written through the
            // writable interface is what readers of either provider interface receive.
            builder.RegisterType<WritableResponseProvider<Slot367MaasStartGameModel>>()
                   .As<IResponseProvider<Slot367MaasStartGameModel>>()
                   .As<IWritableResponseProvider<Slot367MaasStartGameModel>>()
                   .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                   .SingleInstance();
            // Spin results get their own singleton, kept apart from the start-game provider.
            builder.RegisterType<WritableResponseProvider<Slot367MaasSpinModel>>()
                   .As<IResponseProvider<Slot367MaasSpinModel>>().As<IWritableResponseProvider<Slot367MaasSpinModel>>()
                   .SingleInstance();
        }
    }
}
