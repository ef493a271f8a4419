/*
 * Registers SharedSlotBottomPanelController with Autofac as one instance per lifetime scope, so
 * every resolve within a scope shares the same footer controller and its events.
 */
using Autofac;
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using TelmeRia.Shared.Slot.Footer;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Shared.SharedSlot.Environment.Footer
{
    public class SharedSlotFooterModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SharedSlotBottomPanelController>().InstancePerLifetimeScope();
        }
    }
}
