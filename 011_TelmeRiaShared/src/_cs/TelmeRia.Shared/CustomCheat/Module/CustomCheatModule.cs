/*
 * Autofac module that registers the cheat component and the default applier as
 * ICustomReelsCheatApplier, each with one instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.CustomCheat.Applier;
using Slots.Common;

namespace TelmeRia.Slot.CustomCheat.Module
{
    public class CustomCheatModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CustomCheatComponent>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultCustomReelsCheatApplier>().As<ICustomReelsCheatApplier>().InstancePerLifetimeScope();
        }
    }
}
