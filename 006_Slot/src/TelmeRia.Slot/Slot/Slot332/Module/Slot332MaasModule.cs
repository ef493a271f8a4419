/*
 * Registers the Slot332 MaaS API, the service and the rising-wild convertor. It also registers the
 * request route configuration and one writable response provider each for the spin and start-game
 * models.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Slot.Slot332.Api;
using TelmeRia.Slot.Slot.Slot332.ApiService;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Services;

namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332MaasModule: Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The API gives a new instance per resolve, and the container never disposes it.
            builder.RegisterType<Slot332MaasApi>().As<ISlot332MaasApi>().ExternallyOwned();
            // The service is a single container-wide instance.
            builder.RegisterType<Slot332Service>().As<ISlot332Service>().SingleInstance();
            builder.RegisterType<Slot332RisingWildConvertor>().ExternallyOwned();

            builder.RegisterType<Slot332MaasRequestConfiguration>()
                .As<IMaasRequestRouteConfiguration>()
                .SingleInstance();

            // A single registration with two As calls and SingleInstance hands the same object to
            // both interfaces. A write through the writable interface is therefore seen by readers
            // of IResponseProvider.
            builder.RegisterType<WritableResponseProvider<Slot332MaasSpinModel>>()
                .As<IResponseProvider<Slot332MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot332MaasSpinModel>>()
                .SingleInstance();

            // The start-game model follows the same one-instance, two-interface pattern as the
            // spin model.
            builder.RegisterType<WritableResponseProvider<Slot332StartGameModel>>()
                .As<IResponseProvider<Slot332StartGameModel>>()
                .As<IWritableResponseProvider<Slot332StartGameModel>>()
                .SingleInstance();
        }
    }
}
