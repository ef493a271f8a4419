/*
 * Keeps the base Android notifications module as it is and replaces only its push settings
 * registration.
 */
using Android.App;

using Autofac;

using BrivaRix.Android.Common.CompositionModules;
using BrivaRix.Android.Common.Notifications;

using ZALVETIA.Common.BootstrapperModules;

using Slots.Common.Notifications.Remote;

namespace ZALVETIA.Android.Select.CompositionModules
{
    internal class AndroidSelectPushNotificationsModule : AndroidNotificationsModule
    {
        public AndroidSelectPushNotificationsModule(Activity activity) : base(activity)
        {
        }

        protected override void RegisterSettings(ContainerBuilder builder)
        {
            // One shared settings instance answers every request for PushNotificationSettings.
            builder.RegisterType<AndroidAppBoyNotificationSettings>().As<PushNotificationSettings>().SingleInstance();
        }
    }
}
