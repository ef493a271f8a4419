/*
 * Adds Slot317HoldScatModule, then registers a Slot317HoldScatFeatureController built by hand from
 * Slot356Config's icon id lists. The config, engine provider, spin response provider, icon
 * operation controller and scene provider are all resolved from the same context. The controller
 * is registered only as its concrete type, once per lifetime scope.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.Modules;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.Modules;

namespace TelmeRia.Slot.Slot.Slot356.Modules
{
    public class Slot356HoldScatConfigurationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot317HoldScatModule>();

            builder
                .Register(c =>
                {
                    Slot356Config slot317Config = c.Resolve<Slot356Config>();
                    // The three id lists are passed by position, in this order: regular, sticky,
                    // then sticky jackpot. Swapping them would still compile.
                    return new Slot317HoldScatFeatureController(
                        slot317Config.Icons.RegularIconsIds,
                        slot317Config.Icons.StickyIconsIds,
                        slot317Config.Icons.StickyJackpotIconsIds,
                        c.Resolve<Slot317HoldScatRegularEngineProvider>(),
                        c.Resolve<IResponseProvider<SpinResponse>>(),
                        c.Resolve<Slot317HoldScatIconOperationController>(),
                        c.Resolve<ISlotSceneProvider>());
                })
                .InstancePerLifetimeScope();
        }
    }
}
