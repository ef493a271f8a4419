/*
 * Registers the album feature's components, controllers and data providers with the Autofac
 * container, so each lifetime scope resolves one shared instance of each. Ten types are
 * registered. The controller, feature status and data provider are exposed only through their
 * interfaces, and the rest only as their concrete types.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot379.Features.Album;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Checker;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Component;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Configuration;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Data;

namespace TelmeRia.Slot.Slot.Slot379.Module
{
    public class Slot379AlbumModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot379AlbumComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379AlbumInitWatermarksComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379AlbumButtonController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379AlbumOpenPopupController>().InstancePerLifetimeScope();
            // Because As<> replaces the default self registration, this controller can be resolved
            // only as ISlot379AlbumController, not by its class.
            builder.RegisterType<Slot379AlbumController>().As<ISlot379AlbumController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379AlbumFeatureStatus>().As<ISlot379AlbumFeatureStatus>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379AlbumPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379AlbumRewardsController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379AlbumDataProvider>().As<ISlot379AlbumDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379AlbumReelConfigurationProvider>().InstancePerLifetimeScope();
        }
    }
}
