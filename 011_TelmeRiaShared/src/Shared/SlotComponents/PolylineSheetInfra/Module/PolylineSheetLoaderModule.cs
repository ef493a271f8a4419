/*
 * Autofac module that registers the converter and the loader, one instance of each per lifetime
 * scope. The loader's constructor gets the converter from the same scope.
 */
using Autofac;

namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Module
{
    using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;

    public class PolylineSheetLoaderModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<PolylineSheetConvertor>().InstancePerLifetimeScope();
            builder.RegisterType<PolylineSheetLoader>().InstancePerLifetimeScope();
        }
    }
}
