/*
 * Wires up the respin fake-reels setup in Autofac: a config exposed as itself and as its
 * interface, a provider where every IFakeReelsProvider comes wrapped in a transposing decorator, a
 * reels preparer and a multi-engine controller. Apart from the config, each of these lives once
 * per lifetime scope.
 */
namespace TelmeRia.Slot.Slot.Slot390.Module
{
    using Autofac;

    using TelmeRia.Shared.Slot.FakeReels;
    using TelmeRia.Shared.Slot.FakeReels.Respins;
    using TelmeRia.Slot.Slot.Slot311.FakeReels;
    using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
    using TelmeRia.Slot.Slot.Slot390.Config;
    using TelmeRia.Slot.SlotCommon;

    public class Slot390FakeReelsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // No lifetime is set, so each resolution through either service builds a new config.
            builder.RegisterType<Slot390RespinsFakeReelsConfig>()
                   .AsSelf()
                   .As<IRespinsFakeReelsConfig>();

            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<DefaultRespinsFakeReelsProvider>()
                   .As<IFakeReelsProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();

            builder.RegisterType<DefaultConfigReelsPreparer>()
                   .As<IConfigReelsPreparer>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineFakeReelsController>()
                   .As<IFakeReelsController>()
                   .InstancePerLifetimeScope();
        }
    }
}
