/*
 * Registers the cash icons component as itself and Slot286IconsValueProvider as the cash icons
 * controller, one of each per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Slot.Slot.Slot309.CashIcons
{
    public class Slot309CashIconModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot309CashIconsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286IconsValueProvider>().As<ICashIconsController>().InstancePerLifetimeScope();
        }
    }
}
