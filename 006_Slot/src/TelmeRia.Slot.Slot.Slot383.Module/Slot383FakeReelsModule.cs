/*
 * Registers fake reel parts for Slot383, mixing Slot311 and Slot355 components with Slot383's own
 * controller and provider. A default respins provider serves IFakeReelsProvider and is wrapped by
 * Slot311's transpose decorator. Slot383's provider is registered twice: once under its own
 * interface, and once more, through a delegate, as IFakeReelsProvider. Because the delegate
 * resolves ISlot383FakeReelsProvider, both services share one provider instance per lifetime
 * scope.
 */
using Autofac;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.FakeReels.Respins;
using TelmeRia.Slot.Slot.Slot311.FakeReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot383.FakeReels;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot383.Module
{
    public class Slot383FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();
            // Autofac hands out the last registration for a single resolve, so this default
            // provider is what an IEnumerable of providers sees, alongside the delegate
            // registration further down.
            builder.RegisterType<DefaultRespinsFakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();
            // RegisterDecorator wraps the IFakeReelsProvider registrations in Slot311's transpose
            // decorator when they are resolved.
            builder.RegisterDecorator<Slot311FakeReelsProviderTransposeDecorator, IFakeReelsProvider>();
            builder.RegisterType<DefaultConfigReelsPreparer>().As<IConfigReelsPreparer>().InstancePerLifetimeScope();

            // One controller instance per scope serves both interfaces, so state held through
            // either one is shared.
            builder.RegisterType<Slot383FakeReelsController>()
                .As<ISlot383FakeReelsController>()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot383FakeReelsProvider>()
                .As<ISlot383FakeReelsProvider>()
                .InstancePerLifetimeScope();
            // the same provider as IFakeReelsProvider in a registration of its own: Autofac 4.9 decorates a registration
            // through all its services, and 311's transpose decorator is no ISlot383FakeReelsProvider
            builder.Register(c => (IFakeReelsProvider)c.Resolve<ISlot383FakeReelsProvider>())
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();

            // The two mystery icon components, an after-spin one from Slot355 and a before-spin
            // one from Slot383, are registered only as their concrete types and must be resolved
            // by type.
            builder.RegisterType<Slot355MysteryIconUpdateAfterSpinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot383MysteryIconUpdateBeforeSpinComponent>().InstancePerLifetimeScope();
        }
    }
}
