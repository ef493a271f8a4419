/*
 * Autofac module that registers the shareable native SDK and its renderer state provider as
 * singletons, so every consumer in a container shares one instance of each.
 */
using Autofac;
using ZALVETIA.Android.ShareableSlots;
using Slots.Common;

namespace BrivaRix.Android.CompositionModules
{
    public class AndroidShareableNativeSdkModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ShareableNativeSdk>().As<IShareableNativeSdk>().SingleInstance();
            builder.RegisterType<ShareableRendererStateProvider>().As<IShareableRendererStateProvider>().SingleInstance();
        }
    }
}
