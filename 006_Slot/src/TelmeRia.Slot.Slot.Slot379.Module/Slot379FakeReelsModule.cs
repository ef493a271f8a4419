/*
 * Wires up the fake reels feature by combining components and a controller from the Slot311 and
 * Slot355 features with Slot379 providers, each registered once per lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot379.Features.FakeReels;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot379.Module
{
    public class Slot379FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot355MysteryIconUpdateAfterSpinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MysteryIconUpdateBeforeSpinComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379MultiEngineMysteryIconProvider>().As<ISlot355MultiEngineMysteryIconProvider>().InstancePerLifetimeScope();
            // AsSelf plus As gives one instance per scope that serves both the concrete type and
            // IFakeReelsController.
            builder.RegisterType<Slot355MultiEngineFakeReelsController>().AsSelf().As<IFakeReelsController>().InstancePerLifetimeScope();
            // A single provider instance per scope answers both the multi-engine and the plain
            // fake reels provider interfaces.
            builder.RegisterType<Slot379MultiEngineFakeReelsProvider>().As<IMultiEngineFakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();
        }
    }
}
