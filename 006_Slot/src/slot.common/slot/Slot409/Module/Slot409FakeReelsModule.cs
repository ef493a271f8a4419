/*
 * Registers the Slot409 fake-reel components, controller and provider with Autofac, each as one
 * instance per lifetime scope, so all the types resolved within one scope share the same objects
 * and whatever state they hold.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot409.FakeReels;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder
                .RegisterType<Slot409FakeReelsComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot409FakeReelInitializeComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot409FakeReelsController>()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();

            // One registration exposed under both provider interfaces, so within a scope either
            // interface resolves to the same provider instance.
            builder
                .RegisterType<Slot409FakeReelsProvider>()
                .As<IMultiEngineFakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
