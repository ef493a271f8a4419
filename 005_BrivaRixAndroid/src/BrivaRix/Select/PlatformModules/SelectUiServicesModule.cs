/*
 * Select UI services module: platform UI features come from SelectPlatformUiFeatures, and the
 * messenger controller is built on the activity's application context with the current
 * DynamicConfig.
 */
using Autofac;

using ZALVETIA.Common.BootstrapperModules;
using ZALVETIA.Common.Factories;
using ZALVETIA.Common.Utils;

using Monosyne.Platform.Android;

using Slots.Common;
using Slots.Common.Config;
using Slots.Android.Google;

namespace BrivaRix.Android.Select.PlatformModules
{
    public class SelectUiServicesModule : UiServicesModule
    {
        private readonly AndroidActivity _activity;

        public SelectUiServicesModule(AndroidActivity activity)
        {
            _activity = activity;
        }

        protected override void RegisterPlatformUiFeatures(ContainerBuilder builder)
        {
            // Neither registration sets a lifetime, so Autofac creates a new object on every
            // resolve.
            builder.RegisterType<SelectPlatformUiFeatures>().As<IPlatformUiFeatures>();
            builder.Register(c => new AndroidFacebookMessengerController(_activity.ApplicationContext, c.Resolve<DynamicConfig>()))
                   .As<IFacebookMessengerController>();
        }
    }
}
