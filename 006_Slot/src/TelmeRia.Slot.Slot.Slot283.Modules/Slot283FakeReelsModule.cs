/*
 * Autofac module that registers the fake-reel services, each with one instance per lifetime scope.
 * The fake-reels config is not built here. It is taken from the resolved Slot283Config.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot283.Configs;
using TelmeRia.Slot.Slot.Slot283.FakeReels;

namespace TelmeRia.Slot.Slot.Slot283.Modules
{
    public class Slot283FakeReelsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered as the property's own type, so other components can depend on the
            // fake-reels config without taking the whole Slot283Config.
            builder.Register(c => c.Resolve<Slot283Config>().FakeReelsConfig)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot283FakeReelsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot283FakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot283FakeReelsCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineFakeReelsController>()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();
        }
    }
}
