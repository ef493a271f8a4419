/*
 * Registers the Slot408 fake reels services, each per lifetime scope. Fake reels are supplied
 * through IFakeReelsProvider, which is wrapped by a transpose decorator. Alongside it sit update
 * components for the initial game and for free-spins recovery, a default config reels preparer and
 * a multi-engine fake reels controller.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot384.FakeReels;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot311.FakeReels;

namespace TelmeRia.Slot.Slot.Slot408.Module
{

    public class Slot408FakeReelsModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot384FakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();
            // Resolving IFakeReelsProvider returns this transpose decorator, which wraps the
            // provider registered just above.
            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();
            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineFakeReelsController>().As<IFakeReelsController>().InstancePerLifetimeScope();
        }

    }
}
