/*
 * Registers this slot's fake-reels services with Autofac, each shared within a lifetime scope, and
 * wraps the Slot376 provider in a decorator borrowed from Slot311.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot376.Providers.FakeReels;
using TelmeRia.Slot.SlotCommon;


namespace TelmeRia.Slot.Slot.Slot376.Module
{
    public class Slot376FakeReelsModule : Autofac.Module
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            // Registered only as their concrete class, so they resolve by type and not through an
            // interface.
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .InstancePerLifetimeScope();

            // Any IFakeReelsProvider resolved from the container, including the Slot376
            // registration below, comes back wrapped in this decorator.
            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();

            builder.RegisterType<Slot376MultiEngineFakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultConfigReelsPreparer>()
                .As<IConfigReelsPreparer>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineFakeReelsController>()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();
        }
    }
}
