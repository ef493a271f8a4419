/*
 * Registers three Slot367 fake-reel services in the Autofac container, each as one instance per
 * lifetime scope, so the provider, the reel preparer and the controller resolved within one scope
 * are always the same objects.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot367.FakeReels;
using TelmeRia.Slot.Slot.Slot367.Providers.FakeReels;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot367.Module
{
    public class Slot367FakeReelsModule : Autofac.Module
    {
        public Slot367FakeReelsModule()
        {
        }

        protected override void Load(ContainerBuilder builder)
        {
            // A single registration serves both provider interfaces, so within one scope asking
            // for either interface returns the same provider instance.
            builder.RegisterType<Slot367MultiEngineFakeReelsProvider>()
                   .As<IMultiEngineFakeReelsProvider, IFakeReelsProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<DefaultConfigReelsPreparer>()
                   .As<IConfigReelsPreparer>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot367FakeReelsController>()
                   .As<IFakeReelsController>()
                   .InstancePerLifetimeScope();
        }
    }
}
