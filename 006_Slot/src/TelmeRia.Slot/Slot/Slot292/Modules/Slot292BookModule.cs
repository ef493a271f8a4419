/*
 * Registers the book feature's components, popups, data providers and request helper with Autofac,
 * each shared per lifetime scope, mixing Slot292 types with ones reused from other slots. Several
 * are exposed both as an interface and as their concrete type, so consumers can ask for either.
 */
using Autofac;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.SlotMarket;
using TelmeRia.Slot.Slot.Slot179;
using TelmeRia.Slot.Slot.Slot270.Book;
using TelmeRia.Slot.Slot.Slot292.Book;

namespace TelmeRia.Slot.Slot.Slot292.Modules;

public class Slot292BookModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.RegisterType<BookComponent>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot270BookDataProvider>()
            .As<IBookDataProvider>()
            .InstancePerLifetimeScope();

        // One registration with two services, so within a scope the interface and the concrete
        // type resolve to the same controller instance.
        builder.RegisterType<Slot292BookController>()
            .As<IBookController>()
            .As<Slot292BookController>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot179RequestHelperComponent>()
            .As<ISlotMarketRequestHelper>()
            .As<Slot179RequestHelperComponent>()
            .InstancePerLifetimeScope();

        builder.RegisterType<BookOpenPopupController>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot270BookPopupController>()
            .InstancePerLifetimeScope();

        builder.RegisterType<BookCompletePagePopupController>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot292BookSuperFreeSpinsStartController>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot292BookFeatureEnablingDataProvider>()
            .As<IBookFeatureEnablingDataProvider>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot292BookPageCompletedDataProvider>()
            .As<IBookPageCompletedDataProvider>()
            .InstancePerLifetimeScope();

        // Supplies the constructor's string argument by type, so any other string parameter of
        // that constructor would receive the same value.
        builder.RegisterType<BookButtonController>()
            .WithParameter(TypedParameter.From("Button"))
            .InstancePerLifetimeScope();
    }
}
