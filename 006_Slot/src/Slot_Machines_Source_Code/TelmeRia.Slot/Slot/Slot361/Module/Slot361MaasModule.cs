/*
 * Registers the Slot361 game's services with Autofac in two modules. The first wires the API, the
 * game service, the response converter, the request route configuration and two writable response
 * providers. The second adds four state machine behaviors. Each response provider is a single
 * instance exposed under several interfaces, so a model stored through the writable interface is
 * what readers of the read-only interfaces get back. The behaviors are all registered as
 * IStateMachineBehavior, so resolving the collection yields all four, in registration order.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.VellaTix;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot361.Api;
using TelmeRia.Slot.Slot.Slot361.Api.ApiService;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Services;
using TelmeRia.Slot.Slot.Slot361.StateMachine;

namespace TelmeRia.Slot.Slot.Slot361.Module
{
    public class Slot361MaasModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // ExternallyOwned means the container never disposes these instances, so whoever
            // resolves them must dispose them.
            builder.RegisterType<Slot361MaasApi>()
                .As<ISlot361MaasApi>()
                .ExternallyOwned();
            
            builder.RegisterType<Slot361Service>()
                .As<ISlot361Service>()
                .ExternallyOwned();

            builder.RegisterType<VellaTixResponseConverter>()
                .As<IVellaTixResponseConverter>()
                .ExternallyOwned();

            // SingleInstance makes every consumer of the route configuration share one object for
            // the container's lifetime.
            builder.RegisterType<Slot361MaasRequestConfiguration>()
                .As<IMaasRequestRouteConfiguration>()
                .SingleInstance();

            // Because the registration is SingleInstance with several As clauses, one provider
            // object serves all four interfaces. A start-game model written through
            // IWritableResponseProvider is the same one read as IStartGameRoutResponse or
            // ICommunalJackpotBonusProvider.
            builder.RegisterType<WritableResponseProvider<Slot361MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.IStartGameRoutResponse>>()
                .As<IResponseProvider<Slot361MaasStartGameModel>>()
                .As<IResponseProvider<Shared.Maas.Model.ICommunalJackpotBonusProvider>>()
                .As<IWritableResponseProvider<Slot361MaasStartGameModel>>()
                .SingleInstance();

            // Same pattern for spin results: the latest Slot361MaasSpinModel written here is what
            // any IBaseMaasResponse reader receives.
            builder.RegisterType<WritableResponseProvider<Slot361MaasSpinModel>>()
                .As<IResponseProvider<Shared.Maas.Model.IBaseMaasResponse>>()
                .As<IResponseProvider<Slot361MaasSpinModel>>()
                .As<IWritableResponseProvider<Slot361MaasSpinModel>>()
                .SingleInstance();
        }
    }
    
    public class Slot361StateMachineModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // InstancePerLifetimeScope gives each lifetime scope its own behavior instances,
            // shared within that scope.
            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot361SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

        }
    }
}
