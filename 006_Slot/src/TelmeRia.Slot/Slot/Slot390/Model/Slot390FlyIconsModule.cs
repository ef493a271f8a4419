/*
 * Registers slot 390's flying scatter icon services with Autofac, each as one instance per
 * lifetime scope. The provider and the controller both read slot 390's icons config, and the
 * controller resolves the provider from the same scope. As a result, both share one provider
 * instance within a scope.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.FlyIcons;
using TelmeRia.Slot.Slot.Slot390.Progression;
using Monosyne;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot390.Model
{
    /// <summary>Slot 390's scatter icons that fly to their bowls: the icons' positions, the flight and the bowls.</summary>
    public class Slot390FlyIconsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // A lambda registration is needed because the constructor takes one field of the
            // config, the background scatter ids, and not the config itself.
            builder.Register(c => new Slot390FlyIconsProvider(c.Resolve<Slot390IconsConfig>().BgScatterIconIds,
                    c.Resolve<IResponseProvider<Slot390MaasSpinModel>>()))
                .InstancePerLifetimeScope();

            // Takes the config's colour per icon id, together with the scope's provider, frame
            // pulse, UI control factory and scene provider.
            builder.Register(c => new Slot390FlyIconsController(c.Resolve<Slot390IconsConfig>().ScatterColorByIconId,
                    c.Resolve<Slot390FlyIconsProvider>(), c.Resolve<IFramePulse>(), c.Resolve<ISlotUiControlFactory>(),
                    c.Resolve<ISlotSceneProvider>()))
                .InstancePerLifetimeScope();

            // Built by constructor injection, unlike the two lambda registrations above.
            builder.RegisterType<Slot390BowlsController>().InstancePerLifetimeScope();
        }
    }
}
