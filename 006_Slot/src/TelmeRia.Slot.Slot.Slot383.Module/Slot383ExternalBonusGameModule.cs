/*
 * Builds the external bonus game setup for a given SpinResponse subtype: a data provider that
 * reads bonus data from spin responses, and a launch controller wrapped in two decorator layers.
 * Each layer is registered under its own name and takes the previous layer by name, giving Base,
 * then FooterBlock, then ResetState. Consumers must resolve the name of the layer they want.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ExternalBonusGame;

namespace TelmeRia.Slot.Slot.Slot383.Module
{
    public class Slot383ExternalBonusGameModule<TResponse> : Autofac.Module where TResponse : SpinResponse
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<SpinResponseBonusGameDataProvider>()
                .As<IExternalBonusGameDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ExternalBonusGameMachineLaunchController>()
                .Named<IExternalBonusGameMachineLaunchController>("Base")
                .InstancePerLifetimeScope();
            
            // The named parameter hands this decorator the "Base" registration, not some other
            // registration of the same interface.
            builder.RegisterType<BlockingBonusGameLaunchControllerDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IExternalBonusGameMachineLaunchController>("Base"))
                .Named<IExternalBonusGameMachineLaunchController>("FooterBlock")
                .InstancePerLifetimeScope();
            
            // TResponse comes from the module's own type argument, so the outermost "ResetState"
            // layer is closed over the same response type the module was built with.
            builder.RegisterType<ResetAfterBonusGameLaunchDecorator<TResponse>>()
                .WithParameter(ResolvedParameter.ForNamed<IExternalBonusGameMachineLaunchController>("FooterBlock"))
                .Named<IExternalBonusGameMachineLaunchController>("ResetState")
                .InstancePerLifetimeScope();
        }
    }
}
