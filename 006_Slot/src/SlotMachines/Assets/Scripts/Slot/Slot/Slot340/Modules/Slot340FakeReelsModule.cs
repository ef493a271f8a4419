/*
 * Registers this slot's fake-reel services in Autofac, each shared within one lifetime scope: two
 * update components, a controller bound to IFakeReelsController, and an IFakeReelsProvider built
 * from a base provider wrapped by two decorators.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot340.FakeReels;
using TelmeRia.Slot.Slot.Slot340.Frenzy.FakeReels;

namespace TelmeRia.Slot.Slot.Slot340.Modules
{
    public class Slot340FakeReelsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineFakeReelsController>()
                   .As<IFakeReelsController>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<FrenzyFakeReelsProvider>()
                   .As<IFakeReelsProvider>()
                   .InstancePerLifetimeScope();

            // Autofac applies decorators in registration order, so this one wraps
            // FrenzyFakeReelsProvider and the transpose decorator below wraps it; resolving
            // IFakeReelsProvider gives transpose over mystery icon over the base provider.
            builder.RegisterDecorator<Slot340MysteryIconFakeReelsProviderDecorator, IFakeReelsProvider>();

            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();
        }
    }
}
