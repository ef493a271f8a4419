/*
 * Adds the Android registrations to the shared bootstrapper: the activity instance is registered
 * under several of its types, and the platform services and the Android modules go into the
 * Autofac builder after the base class has added its own. The activity and its application context
 * belong to Android, so they are externally owned and the container never disposes them. Services
 * registered as single instances share one object per container.
 */
using Android.App;
using Android.Content;

using Autofac;

using BrivaRix.Android.Common;
using BrivaRix.Android.CompositionModules;

using Monosyne;
using Monosyne.Platform.Android;

using Slots.Android.Common;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.SoundVolume;

using ZALVETIA.Android.Common;
using ZALVETIA.Android.Common.ANRs;
using ZALVETIA.Android.Common.Analytics;
using ZALVETIA.Common.Analytics.ANRs.Settings;
using ZALVETIA.Common.Bootstrapper;
using ZALVETIA.Common.Managers.TotalRewardSocial;

namespace BrivaRix.Android
{
    /// <summary>
    /// The bootstrapper of the Android apps: registers the activity (with its lifecycle and its event aggregator),
    /// the application context and the Android services: ANR handling, the audio volume tracker, the OneReward
    /// widget, the sign-in's tracking; and the Android modules (the user service, Facebook). The store app
    /// (vendor) adds its own services, UI services and notifications.
    /// </summary>
    public abstract class AndroidBootstrapper : BootstrapperBase
    {
        /// <summary>
        /// This activity's instance, application context and event aggregator are the ones the
        /// container hands out.
        /// </summary>
        protected readonly MainActivity _activity;

        protected AndroidBootstrapper(MainActivity activity, EarlyBootstrapper earlyBootstrapper)
            : base(earlyBootstrapper)
        {
            _activity = activity;
        }

        public MainActivity Activity => _activity;

        protected override void RegisterPlatformServices(ContainerBuilder builder, Game game)
        {
            // The base registrations run first. If a service below is also registered by the base,
            // Autofac resolves the later registration by default.
            base.RegisterPlatformServices(builder, game);

            // One instance serves all four types, so resolving Activity or IActivityLifecycle
            // gives the same MainActivity.
            builder.RegisterInstance(_activity)
                .As<MainActivity>()
                .As<AndroidActivity>()
                .As<Activity>()
                .As<IActivityLifecycle>()
                .ExternallyOwned();

            // Services that ask for a Context get the application context rather than the
            // activity.
            builder.RegisterInstance(_activity.ApplicationContext).As<Context>().ExternallyOwned();

            builder.RegisterInstance(_activity.EventAggregator).As<AndroidEventAggregator>().ExternallyOwned();

            builder.RegisterType<AndroidPlatformAudioVolumeTracker>()
                .As<IPlatformAudioVolumeTracker>()
                .SingleInstance();

            builder.RegisterType<AnrReportingSettings>()
                .As<IAnrReportingSettings>()
                .SingleInstance();

            builder.RegisterType<AndroidAnrHandler>()
                .AsSelf()
                .SingleInstance();

            builder.RegisterType<AndroidIdService>()
                .As<IIdService>()
                .SingleInstance();

            builder.RegisterType<AndroidPlatformLoginTracking>()
                .As<IPlatformLoginTracking>()
                .SingleInstance();

            // A delegate builds the widget so that it gets the platform id constant, and the
            // container keeps one widget.
            builder.Register(c => new OneRewardWidget(PlaytikaRewardPlatformId))
                .As<IOneRewardWidget>()
                .SingleInstance();
        }

        protected override void RegisterPlatformModules(ContainerBuilder builder, BrivaRixGame game)
        {
            base.RegisterPlatformModules(builder, game);

            builder.RegisterModule(new AndroidUserServiceModule(_activity));
            // The Facebook module is given the main thread's task scheduler and the dynamic
            // config.
            builder.RegisterModule(new AndroidFacebookModule(game.Platform.MainThreadEnvironment.TaskScheduler, DynamicConfig));
        }
    }
}
