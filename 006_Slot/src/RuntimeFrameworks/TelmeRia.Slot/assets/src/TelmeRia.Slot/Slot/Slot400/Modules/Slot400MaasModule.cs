/*
 * Registers Slot400's Maas API under the Slot336 API interface. It also reuses Slot336's service,
 * the VellaTix converter, the route configuration and the response providers. Code that asks for
 * these interfaces therefore gets the Slot336 stack backed by Slot400's API class. Lifetimes
 * differ: some registrations are externally owned, and others are one per container or one per
 * scope.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.VellaTix.Services;
using TelmeRia.Slot.Slot.Slot336.ApiService;
using TelmeRia.Slot.Slot.Slot336.Api;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Services;
using TelmeRia.Slot.Slot.Slot400.Api;

namespace TelmeRia.Slot.Slot.Slot400.Modules
{
    public class Slot400MaasModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Anything that resolves ISlot336MaasApi receives a Slot400MaasApi. ExternallyOwned
            // means Autofac does not dispose these instances when their scope ends.
            builder.RegisterType<Slot400MaasApi>()
                   .As<ISlot336MaasApi>()
                   .ExternallyOwned();


            builder.RegisterType<Slot336Service>()
                   .As<ISlot336Service>()
                   .ExternallyOwned();

            builder.RegisterType<VellaTixResponseConverter>()
                   .As<IVellaTixResponseConverter>()
                   .ExternallyOwned();

            builder.RegisterType<Slot336MaasRequestConfiguration>()
                   .As<IMaasRequestRouteConfiguration>()
                   .SingleInstance();

            builder.RegisterType<VellaTixProgressProvider>()
                   .As<IVellaTixProgressProvider>().InstancePerLifetimeScope();

            // A single container-wide instance serves all three interfaces. The spin response
            // written through the writable interface is therefore the same object read through
            // either reader interface.
            builder.RegisterType<WritableResponseProvider<Slot336MaasSpinModel>>()
                   .As<IResponseProvider<Slot336MaasSpinModel>>()
                   .As<IResponseProvider<IBaseMaasResponse>>()
                   .As<IWritableResponseProvider<Slot336MaasSpinModel>>()
                   .SingleInstance();

            // Start-game data follows the same pattern: one instance is exposed as four services,
            // including the jackpot-bonus and route-response views.
            builder.RegisterType<WritableResponseProvider<Slot336MaasStartGameModel>>()
                   .As<IResponseProvider<Slot336MaasStartGameModel>>()
                   .As<IResponseProvider<IStartGameRoutResponse>>()
                   .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                   .As<IWritableResponseProvider<Slot336MaasStartGameModel>>()
                   .SingleInstance();
        }
    }
}
