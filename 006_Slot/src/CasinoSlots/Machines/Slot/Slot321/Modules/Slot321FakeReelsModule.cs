/*
 * Registers the Slot321 fake reels component with the shared fake reels provider, config preparer
 * and controller, one instance each per lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot321.FakeReels;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot321.Modules
{
    public class Slot321FakeReelsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot321FakeReelsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot321FakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
            // The multi-engine controller is the implementation that serves the fake reels
            // controller interface.
            builder.RegisterType<MultiEngineFakeReelsController>().As<IFakeReelsController>().InstancePerLifetimeScope();
        }
    }
}
