/*
 * Autofac module registering the watermark factory and engine controller for element type T, plus
 * WatermarkComponent, once per lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.Slot.Watermarks;

namespace TelmeRia.Shared.BootstrapperModules
{
    public class WatermarkModule<T> : Module where T : class
    {
        #region Methods

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<WatermarkRenderNodeFactory<T>>()
                .As<IWatermarkRenderNodeFactory<T>>()
                .InstancePerLifetimeScope();

            // The controller is also exposed non-generically, so loading this module for two
            // different T leaves the later IWatermarkEngineController registration as the one a
            // single dependency receives.
            builder.RegisterType<WatermarkEngineController<T>>()
                .AsSelf()
                .As<IWatermarkEngineController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WatermarkComponent>()
                .InstancePerLifetimeScope();
        }
        #endregion
    }
}
