/*
 * Registers the Slot280 fake-reel controller and provider, plus DefaultConfigReelsPreparer as the
 * IConfigReelsPreparer, each as one instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot280.FakeReels;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot280.Modules
{
    public class Slot280FakeReelsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot280FakeReelsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280FakeReelsProvider>()
                .InstancePerLifetimeScope();

            // Because of As, the preparer can be reached only through IConfigReelsPreparer and not
            // as its concrete type.
            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>()
                .InstancePerLifetimeScope();
        }
    }
}
