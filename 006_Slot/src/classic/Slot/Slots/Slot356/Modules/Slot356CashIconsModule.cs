/*
 * Wires three grouped cash-icon controllers into the Autofac container, each built from its own id
 * list in Slot356IconsConfig (background, Rs and wheel) and registered under a matching name. It
 * also registers a controller provider and Slot356CashIconsComponent. Every registration is one
 * instance per lifetime scope, and the config is resolved only when a controller is first built in
 * a scope.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.GroupedCashIcons;
using TelmeRia.Slot.Slot.Slot356.CashIcons;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Module = Autofac.Module;

namespace TelmeRia.Slot.Slot.Slot356.Modules
{
    public class Slot356CashIconsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // Each controller is registered both by name and as the plain interface. A plain
            // resolve of IGroupedCashIconsController therefore returns the last of the three
            // (WheelCashIcons), under Autofac's last-registration-wins default, while resolving
            // IEnumerable returns all three.
            builder
                .Register(c =>
                {
                    Slot356IconsConfig slot356IconsConfig = c.Resolve<Slot356IconsConfig>();
                    // The second argument repeats the registration name, so a rename has to change
                    // both strings together.
                    return new GroupedCashIconsController(slot356IconsConfig.BgCashIconsIds, "BgCashIcons");
                })
                .Named<IGroupedCashIconsController>("BgCashIcons")
                .As<IGroupedCashIconsController>()
                .InstancePerLifetimeScope();

            builder
                .Register(c =>
                {
                    Slot356IconsConfig slot356IconsConfig = c.Resolve<Slot356IconsConfig>();
                    return new GroupedCashIconsController(slot356IconsConfig.RsCashIconsIds, "RsCashIcons");
                })
                .Named<IGroupedCashIconsController>("RsCashIcons")
                .As<IGroupedCashIconsController>()
                .InstancePerLifetimeScope();

            builder
                .Register(c =>
                {
                    Slot356IconsConfig slot356IconsConfig = c.Resolve<Slot356IconsConfig>();
                    return new GroupedCashIconsController(slot356IconsConfig.WheelCashIconsIds, "WheelCashIcons");
                })
                .Named<IGroupedCashIconsController>("WheelCashIcons")
                .As<IGroupedCashIconsController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<GroupedCashIconsControllerProvider>()
                .As<IGroupedCashIconsControllerProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot356CashIconsComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
