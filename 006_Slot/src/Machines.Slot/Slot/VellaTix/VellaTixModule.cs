/*
 * Registers the VellaTix API client, response converter, slot service, progress provider, request
 * route configuration and two writable response stores. Services marked SingleInstance share one
 * object per container, the progress provider gets one per lifetime scope, and the externally
 * owned ones get a new instance per resolve that the container never disposes.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Api;
using TelmeRia.Slot.Slot.VellaTix.ApiService;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.VellaTix.Services;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Without a lifetime call Autofac makes a new instance on each resolve;
            // ExternallyOwned leaves disposal to the caller.
            builder.RegisterType<VellaTixApi>()
                .As<IVellaTixApi>()
                .ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>()
                .As<IVellaTixResponseConverter>()
                .ExternallyOwned();

            builder.RegisterType<ZentebexSlotService>()
                .As<IZentebexSlotService>()
                .SingleInstance();
            
            builder.RegisterType<VellaTixProgressProvider>()
                .As<IVellaTixProgressProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixRequestConfiguration>()
                .As<IMaasRequestRouteConfiguration>()
                .SingleInstance();
            // One registration with two As clauses shares a single instance, so writes through the
            // writable interface are seen through the read interface.
            builder.RegisterType<WritableResponseProvider<VellaTixSpinModel>>()
                .As<IResponseProvider<VellaTixSpinModel>>()
                .As<IWritableResponseProvider<VellaTixSpinModel>>()
                .SingleInstance();
            
            builder.RegisterType<WritableResponseProvider<ZentebexStartGameModel>>()
                .As<IResponseProvider<ZentebexStartGameModel>>()
                .As<IWritableResponseProvider<ZentebexStartGameModel>>()
                .SingleInstance();
        }
    }
}
