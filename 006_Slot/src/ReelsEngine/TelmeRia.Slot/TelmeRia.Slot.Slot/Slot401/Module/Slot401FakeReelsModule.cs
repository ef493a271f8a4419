/*
 * Registers the Slot401 fake-reels pieces in Autofac, each shared within a lifetime scope. These
 * are the free-spin recovery and mystery-icon update components reused from other slots, a Slot401
 * mystery icon provider behind the Slot355 interface, and the Slot355 multi-engine fake-reels
 * controller and provider.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot401.FakeReels;

namespace TelmeRia.Slot.Slot.Slot401.Module
{
    public class Slot401FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MysteryIconUpdateAfterSpinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MysteryIconUpdateBeforeSpinComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot401MultiEngineMysteryIconProvider>()
                   .As<ISlot355MultiEngineMysteryIconProvider>()
                   .InstancePerLifetimeScope();

            // AsSelf lets consumers ask for the concrete controller as well as
            // IFakeReelsController, and both get the same instance within a scope.
            builder.RegisterType<Slot355MultiEngineFakeReelsController>()
                   .As<IFakeReelsController>()
                   .AsSelf()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot355MultiEngineFakeReelsProvider>()
                   .As<IMultiEngineFakeReelsProvider>()
                   .As<IFakeReelsProvider>()
                   .InstancePerLifetimeScope();
        }
    }
}
