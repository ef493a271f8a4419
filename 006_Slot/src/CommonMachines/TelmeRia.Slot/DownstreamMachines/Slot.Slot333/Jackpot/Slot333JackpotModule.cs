/*
 * Registers slot 333's jackpot services with Autofac, each as one instance per lifetime scope. The
 * data component is registered as itself and as IJackpotDataProvider, the tooltip and default
 * jackpot components as themselves, and a panel of default items as IJackpotPanel.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;

namespace TelmeRia.Slot.Slot.Slot333.Jackpot {
    public class Slot333JackpotModule : Module {
        protected override void Load(ContainerBuilder builder) {
            // Because the data component is registered both ways, a scope resolves the interface
            // and the concrete type to the same instance.
            builder.RegisterType<Slot333JackpotDataComponent>()
                .As<IJackpotDataProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultJackpotComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>()
                .As<IJackpotPanel<DefaultJackpotPanelItem>>()
                .InstancePerLifetimeScope();

        }
    }
}
