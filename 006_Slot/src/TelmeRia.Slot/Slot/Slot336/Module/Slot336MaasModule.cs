/*
 * Builds the Slot336 MAAS client in Autofac: an API object over a layered request conveyor, the
 * Slot336 service, VellaTix helpers, the route configuration and two writable response providers.
 * Each response provider is one singleton exposed under several interfaces, so code that writes a
 * spin or start-game model and code that reads it through a base interface share one instance.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Common;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.VellaTix.Services;
using TelmeRia.Slot.Slot.Slot336.Api;
using TelmeRia.Slot.Slot.Slot336.ApiService;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Services;
using ReelsEngine.Core.ReelNetAPI;
using Slots.Common.API.Analytics;
using Slots.Common.API.RequestConveyor;
using ApiCommunication.API.Infra.Conveyor;
using Slots.Common.Analytics.EventStreaming;

namespace TelmeRia.Slot.Slot.Slot336.Module
{
    public class Slot336MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Registered as a singleton, so the conveyor built below and any other consumer of
            // this step get the same instance.
            builder.RegisterType<RepeatRequestWithLoggingConveyorStep>().SingleInstance();

            // Layers from the inside out: a base conveyor on the request manager with three steps
            // kept in list order, wrapped by the analytics conveyor with the error stream, network
            // monitor and a pause/resume controller factory, then by the session-check conveyor.
            // No lifetime is set, so each resolve of ISlot336MaasApi builds a new API and chain,
            // and ExternallyOwned leaves disposal to the caller.
            builder.Register(c => new Slot336MaasApi(
                    new RequestConveyorWithSessionCheck(
                        new RequestConveyorWithAnalytics(
                            new ApiCommunication.API.Infra.Conveyor.RequestConveyor(c.Resolve<ApiCommunication.API.Infra.ApiRequestManager>())
                            {
                                Steps = new System.Collections.Generic.List<ApiCommunication.API.Infra.Conveyor.IRequestConveyorStep>()
                                {
                                    c.Resolve<RepeatRequestWithLoggingConveyorStep>(),
                                    c.Resolve<HttpStatusRequestConveyorStep>(),
                                    c.Resolve<LoggingRequestConveyorStep>(),
                                }
                            },
                            c.Resolve<IClientServerErrorEventStream>(),
                            c.Resolve<global::Core.Network.INetworkStatusMonitor>(),
                            c.Resolve<System.Func<Slots.Common.Utils.IPauseResumeController>>()),
                            c.Resolve<Slots.Common.Session.ISessionValidationController>()),
                    c.Resolve<ICurrentSlotIdStorage>()))
                .As<ISlot336MaasApi>()
                .ExternallyOwned();

            // ExternallyOwned here and on the next line means the container never disposes these
            // instances.
            builder.RegisterType<Slot336Service>().As<ISlot336Service>().ExternallyOwned();
            builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
            builder.RegisterType<Slot336MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();
            builder.RegisterType<VellaTixProgressProvider>().As<IVellaTixProgressProvider>().InstancePerLifetimeScope();

            // All three As calls belong to one registration, so each service type resolves to the
            // same singleton, and a model written through the writable interface is what readers
            // of either read-only interface see.
            builder.RegisterType<WritableResponseProvider<Slot336MaasSpinModel>>()
                .As<IResponseProvider<Slot336MaasSpinModel>>()
                .As<IResponseProvider<IBaseMaasResponse>>()
                .As<IWritableResponseProvider<Slot336MaasSpinModel>>()
                .SingleInstance();

            // The same holds for the start-game model: all four interfaces map to one singleton.
            builder.RegisterType<WritableResponseProvider<Slot336MaasStartGameModel>>()
                .As<IResponseProvider<Slot336MaasStartGameModel>>()
                .As<IResponseProvider<IStartGameRoutResponse>>()
                .As<IResponseProvider<ICommunalJackpotBonusProvider>>()
                .As<IWritableResponseProvider<Slot336MaasStartGameModel>>()
                .SingleInstance();
        }
    }
}
