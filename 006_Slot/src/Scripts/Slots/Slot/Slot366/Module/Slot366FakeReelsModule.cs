/*
 * Registers, one per lifetime scope, the fake-reel services this slot resolves through Autofac:
 * two update components for game init and free-spin recovery, a decorated IFakeReelsProvider, a
 * config reels preparer and a fake reels controller.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot340.FakeReels;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot366.Module
{
    public class Slot366FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultRespinsFakeReelsProvider>().As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();
            // Autofac applies decorators in the order they are registered, so a resolved
            // IFakeReelsProvider is the transpose decorator wrapping the mystery-icon decorator,
            // which wraps DefaultRespinsFakeReelsProvider; swapping these two lines swaps the
            // wrapping.
            builder.RegisterDecorator<Slot340MysteryIconFakeReelsProviderDecorator, IFakeReelsProvider>();
            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();

            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineFakeReelsController>().As<IFakeReelsController>().InstancePerLifetimeScope();
        }
    }
}
