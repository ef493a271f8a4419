using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.Components.StartBonus;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// A machine whose external bonus games play as its common bonus: the start bonus component launches them
    /// ("Base", also the default launch controller); "FooterBlock" keeps the footer busy meanwhile; the worker
    /// "Bonus_ExternalBonus_ProcessNextFeatureMessage" plays a next one.
    /// </summary>
    public class ExternalBonusGameToCommonBonusAdapterModule<TResponse> : Module where TResponse : SpinResponse
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => c.Resolve<StartBonusComponent>())
                .As<IBonusGameLauncher>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ExternalBonusGameToCommonBonusAdapter>()
                .Named<IExternalBonusGameMachineLaunchController>(ExternalBonusDecorators.Base)
                .As<IExternalBonusGameMachineLaunchController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<BlockingBonusGameLaunchControllerDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IExternalBonusGameMachineLaunchController>(ExternalBonusDecorators.Base))
                .Named<IExternalBonusGameMachineLaunchController>(ExternalBonusDecorators.FooterBlock)
                .InstancePerLifetimeScope();

            // the worker of a state that plays the response's next external bonus game feature message (326's NextBonus)
            builder.RegisterType<ExternalBonusProcessNextFeatureMessageWorker>()
                .WithParameter(ResolvedParameter.ForNamed<IExternalBonusGameMachineLaunchController>(ExternalBonusDecorators.FooterBlock))
                .Named<IWorker>("Bonus_ExternalBonus_ProcessNextFeatureMessage")
                .InstancePerLifetimeScope();
        }
    }
}
