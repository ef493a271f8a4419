/*
 * Registers the Slot400 fake-reels and mystery-icon services with Autofac, each as one instance
 * per lifetime scope. Components from the Slot311 and Slot355 namespaces are reused alongside
 * Slot400 types that implement the shared interfaces.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot400.FakeReels;

namespace TelmeRia.Slot.Slot.Slot400.Modules
{
    public class Slot400FakeReelsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();
            builder
                .RegisterType<Slot400MysteryIconUpdateAfterSpinComponent>()
                .InstancePerLifetimeScope();
            builder
                .RegisterType<Slot400MysteryIconUpdateBeforeSpinComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();
            builder.RegisterType<Slot400MultiEngineMysteryIconProvider>().As<ISlot355MultiEngineMysteryIconProvider>().InstancePerLifetimeScope();
            // One registration is exposed both as itself and as IFakeReelsController, so within a
            // scope both lookups return the same instance.
            builder.RegisterType<Slot400MultiEngineFakeReelsController>()
                .AsSelf()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();
            // Likewise, one provider instance serves both provider interfaces within a scope.
            builder.RegisterType<Slot400MultiEngineFakeReelsProvider>()
                .As<IMultiEngineFakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();
        }
        
    }
    
}
