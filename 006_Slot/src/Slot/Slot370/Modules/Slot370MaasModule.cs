/*
 * Registers this slot's MAAS API client, service, response converter and route configuration, plus
 * one shared response store for each response model. Each WritableResponseProvider registration is
 * SingleInstance with several As clauses, so every listed interface resolves to the same instance.
 * A model written through IWritableResponseProvider is therefore what readers of the other
 * interfaces get.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot370.Api;
using TelmeRia.Slot.Slot.Slot370.Api.ApiConfiguration;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Services;
using TelmeRia.Slot.Slot.VellaTix.Service;

namespace TelmeRia.Slot.Slot.Slot370.Modules
{
    public class Slot370MaasModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // ExternallyOwned keeps the container from disposing these instances; disposing them
            // is left to whoever holds them.
            builder.RegisterType<Slot370MaasApi>()
               .As<ISlot370MaasApi>()
               .ExternallyOwned();

            builder.RegisterType<Slot370Service>()
               .As<ISlot370Service>()
               .ExternallyOwned();

            builder.RegisterType<VellaTixResponseConverter>()
             .As<IVellaTixResponseConverter>()
             .ExternallyOwned();

            builder.RegisterType<Slot370MaasRequestConfiguration>()
             .As<IMaasRequestRouteConfiguration>()
             .SingleInstance();

            // The start-game store also answers IStartGameRoutResponse and
            // ICommunalJackpotBonusProvider requests with the same Slot370MaasStartGameModel
            // instance.
            builder.RegisterType<WritableResponseProvider<Slot370MaasStartGameModel>>()
             .As<IResponseProvider<IStartGameRoutResponse>>()
             .As<IResponseProvider<Slot370MaasStartGameModel>>()
             .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
             .As<IWritableResponseProvider<Slot370MaasStartGameModel>>()
             .SingleInstance();

            // The spin store is likewise shared by IBaseMaasResponse readers and the spin-model
            // reader and writer.
            builder.RegisterType<WritableResponseProvider<Slot370MaasSpinModel>>()
               .As<IResponseProvider<IBaseMaasResponse>>()
               .As<IResponseProvider<Slot370MaasSpinModel>>()
               .As<IWritableResponseProvider<Slot370MaasSpinModel>>()
               .SingleInstance();
        }
    }
}
