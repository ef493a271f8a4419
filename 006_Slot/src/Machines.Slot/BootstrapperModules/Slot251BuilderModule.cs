/*
 * Extends the machine 82 module, then registers the Slot251 footer as FooterComponent and
 * StaticLinesBetManager as itself and as GameFeatureManager.
 */
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot251;

namespace TelmeRia.Slot.BootstrapperModules {
    public class Slot251BuilderModule : Slot82BuilderModule {
        protected override void Load(ContainerBuilder builder) {
            base.Load(builder);
            builder.RegisterType<Slot251FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            // Registered after base.Load, so a single resolve of GameFeatureManager returns this
            // manager.
            builder.RegisterType<StaticLinesBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
