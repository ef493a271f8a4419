/*
 * Adds the hold-scat module and builds Slot317HoldScatFeatureController by hand from three icon-id
 * sets in Slot317Config.Icons plus the engine provider and icon operation controller that
 * Slot317HoldScatModule registers.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot317.HoldScat;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    public class Slot317HoldScatConfigurationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot317HoldScatModule>();

            // With no As call, the controller is exposed only as its own type, one per lifetime
            // scope.
            builder.Register((c) => new Slot317HoldScatFeatureController(c.Resolve<Slot317Config>().Icons.RegularIconsIds,
                c.Resolve<Slot317Config>().Icons.StickyIconsIds,
                c.Resolve<Slot317Config>().Icons.StickyJackpotIconsIds,
                c.Resolve<Slot317HoldScatRegularEngineProvider>(),
                c.Resolve<IResponseProvider<SpinResponse>>(),
                c.Resolve<Slot317HoldScatIconOperationController>(),
                c.Resolve<ISlotSceneProvider>()))
                .InstancePerLifetimeScope();
        }
    }
}
