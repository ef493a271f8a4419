/*
 * Registers the Slot361 fake-reels parts with Autofac, each as one instance per lifetime scope, so
 * all resolutions inside a scope share the same objects; the after-spin step reuses the Slot355
 * component.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot361.FakeReels;

namespace TelmeRia.Slot.Slot.Slot361.Module
{
    public class Slot361FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot361MysteryIconUpdateBeforeSpinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MysteryIconUpdateAfterSpinComponent>().InstancePerLifetimeScope();
            // One registration exposes the controller both as itself and as IFakeReelsController,
            // so both requests return the same instance within a scope.
            builder.RegisterType<Slot361MysteryIconFakeReelsController>().AsSelf().As<IFakeReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot361MultiEngineFakeReelsProvider>().As<IMultiEngineFakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();
        }
    }
}
