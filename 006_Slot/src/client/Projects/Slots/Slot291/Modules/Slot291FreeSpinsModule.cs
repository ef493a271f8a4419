/*
 * Registers the after-bonus free-spins component with one instance per lifetime scope; the main
 * builder module loads this module.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Bonus.AfterBonus;

namespace TelmeRia.Slot.Slot.Slot291.Modules
{
    public class Slot291FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DefaultFreeSpinsAfterBonusComponent>()
                    .InstancePerLifetimeScope();
        }
    }
}
