/*
 * Registers the Slot355 fake-reel and mystery-icon services with Autofac, each as one shared
 * instance per lifetime scope. The controller and provider are exposed under several service
 * types, so every consumer in a scope gets the same object whichever type it asks for.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;

namespace TelmeRia.Slot.Slot.Slot355.Module
{
    public class Slot355FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // This free-spins recovery component comes from the Slot311 namespace and is
            // registered here as a concrete type.
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MysteryIconUpdateAfterSpinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MysteryIconUpdateBeforeSpinComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot355MultiEngineMysteryIconProvider>().As<ISlot355MultiEngineMysteryIconProvider>().InstancePerLifetimeScope();
            // AsSelf plus the shared interface means resolving either the concrete controller or
            // IFakeReelsController returns the same per-scope instance.
            builder.RegisterType<Slot355MultiEngineFakeReelsController>().AsSelf().As<TelmeRia.Shared.Slot.FakeReels.IFakeReelsController>().InstancePerLifetimeScope();
            // Both provider interfaces resolve to one per-scope instance, so state held by the
            // provider is seen through either interface.
            builder.RegisterType<Slot355MultiEngineFakeReelsProvider>().As<IMultiEngineFakeReelsProvider>().As<TelmeRia.Shared.Slot.FakeReels.IFakeReelsProvider>().InstancePerLifetimeScope();
        }
    }
}
