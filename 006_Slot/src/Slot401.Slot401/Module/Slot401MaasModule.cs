/*
 * Registers the slot 401 API, service, response converter, request route configuration and two
 * response providers in an Autofac container when the module loads. The providers are
 * container-wide singletons, each resolved under several service types.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot401.Api;
using TelmeRia.Slot.Slot.Slot401.Api.ApiService;
using TelmeRia.Slot.Slot.Slot401.Model;
using TelmeRia.Slot.Slot.Slot401.Services;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Maas.Model;

namespace TelmeRia.Slot.Slot.Slot401.Module
{
    public class Slot401MaasModule : Autofac.Module
    {
        protected override void Load( ContainerBuilder builder )
        {
            base.Load( builder );
            // ExternallyOwned means Autofac never disposes these instances; whoever resolves them
            // must handle any disposal.
            builder.RegisterType< Slot401MaasApi >().As< ISlot401MaasApi >().ExternallyOwned();
            builder.RegisterType< Slot401Service >().As< ISlot401Service >().ExternallyOwned();
            builder.RegisterType< VellaTixResponseConverter >().As< IVellaTixResponseConverter >().ExternallyOwned();
            builder.RegisterType< Slot401MaasRequestConfiguration >().As< IMaasRequestRouteConfiguration >().SingleInstance();
            // Because of SingleInstance, each of the four service types below resolves to the same
            // provider object, so any state it holds is shared among all of them.
            builder.RegisterType< WritableResponseProvider< Slot401MaasStartGameModel > >()
                .As< IResponseProvider< Slot401MaasStartGameModel > >()
                .As< IResponseProvider< IStartGameRoutResponse > >()
                .As< IWritableResponseProvider< Slot401MaasStartGameModel > >()
                .As< IResponseProvider< ICommunalJackpotBonusProvider > >()
                .SingleInstance();
            // Same pattern as the start-game provider, exposed under three service types instead
            // of four.
            builder.RegisterType< WritableResponseProvider< Slot401MaasSpinModel > >()
                .As< IResponseProvider< Slot401MaasSpinModel > >()
                .As< IResponseProvider< IBaseMaasResponse > >()
                .As< IWritableResponseProvider< Slot401MaasSpinModel > >()
                .SingleInstance();
        }
    }
}
