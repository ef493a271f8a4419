/*
 * Registers the fake-reel pieces with Autofac, each as one instance per lifetime scope. These are
 * free-spin recovery and mystery-icon update components, a controller, a provider and an init-game
 * component. Some types come from this game's namespaces and others from the Slot311 and Slot355
 * namespaces.
 */
namespace TelmeRia.Slot.Slot.Slot377.Module
{
    using Autofac;

    using TelmeRia.Shared.Slot.FakeReels;
    using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
    using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
    using TelmeRia.Slot.Slot.Slot377.FakeReels;

    public class Slot377FakeReelsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot377FreeSpinsRecoveryFakeReelsUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot355MysteryIconUpdateAfterSpinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot377MysteryIconUpdateBeforeSpinComponent>().InstancePerLifetimeScope();

            // Both interfaces map to one registration, so resolving either interface within a
            // scope yields the same controller instance.
            builder
                .RegisterType<Slot377MultiEngineFakeReelsController>()
                .As<ISlot377MultiEngineFakeReelsController>()
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();
            // As with the controller, the game-specific and shared provider interfaces share one
            // instance per scope.
            builder
                .RegisterType<Slot377MultiEngineFakeReelsProvider>()
                .As<ISlot377MultiEngineFakeReelsProvider>()
                .As<IFakeReelsProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot311FakeReelsInitGameUpdateComponent>().InstancePerLifetimeScope();
        }
    }
}
