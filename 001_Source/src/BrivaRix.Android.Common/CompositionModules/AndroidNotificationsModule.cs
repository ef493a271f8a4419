using Android.App;

using Autofac;

using Slots.Common.Notifications.Remote;

namespace BrivaRix.Android.Common.CompositionModules
{
    /// <summary>
    /// The push notifications on Android: the settings of the push service, which each
    /// store app registers as its PushNotificationSettings.
    /// </summary>
    public abstract class AndroidNotificationsModule : Module
    {
        private readonly Activity _activity;

        protected AndroidNotificationsModule(Activity activity)
        {
            _activity = activity;
        }

        protected override void Load(ContainerBuilder builder)
        {
            RegisterSettings(builder);

            builder.Register(c => c.Resolve<PushNotificationSettings>())
                .As<IPushNotificationSettings>()
                .SingleInstance();
        }

        protected abstract void RegisterSettings(ContainerBuilder builder);
    }
}
