/*
 * Registers the slot 311 fake-reels pieces, all shared per lifetime scope. Three update components
 * are resolvable by their own type, and the controller and mystery-icon provider sit behind their
 * interfaces. A fake-reels provider is wrapped by two decorators.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;

namespace TelmeRia.Slot.Slot.Slot311.Modules
{
    public class Slot311FakeReelsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311FakeReelsMakeRequestUpdateComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FakeReelsController>()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311MysteryIconProvider>()
                .As<ISlot311MysteryIconProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311FakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();

            // Register decorators
            builder.RegisterDecorator<Slot311MysteryIconFakeReelsProviderDecorator, IFakeReelsProvider>();
            // Registered after the mystery-icon decorator, this one is the outer wrapper. Callers
            // of IFakeReelsProvider reach it first, then the mystery-icon decorator, then
            // Slot311FakeReelsProvider.
            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();
        }
    }
}
