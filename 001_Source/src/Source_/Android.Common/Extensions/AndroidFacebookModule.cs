/*
 * Adds the Android Facebook services to the container on top of the shared module's registrations.
 * The single AndroidFacebook is built from the activity, its lifecycle, Android-specific settings,
 * the Facebook API and the app events. Callers asking for IFacebook get a facade over a decorator
 * of that object, and the decorator is given the scheduler passed in, which the bootstrapper
 * supplies as the main thread's. The Android settings are derived from the shared FacebookSettings
 * resolved from the container.
 */
using Android.App;

using Autofac;

using Facebook.Common;
using Facebook.XA;

using BrivaRix.Android.CompositionModules;

using ZALVETIA.Android.Common;
using ZALVETIA.Android.ShareableSlots;
using ZALVETIA.Common.BootstrapperModules;

using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Config;
using Slots.Common;
using System.Threading.Tasks;

using UserService.Android;
using UserService.Authentication;
using UserService.Authentication.Android;
using UserService.InstallationTracking;
using UserService.Login.LoginOverRegistration.Registration;
using UserService.Logout;
using UserService.Registration.Standalone.Android;

namespace BrivaRix.Android.CompositionModules
{
    public class AndroidFacebookModule : FacebookModuleBase
    {
        private readonly TaskScheduler _scheduler;

        public AndroidFacebookModule(TaskScheduler scheduler, IDynamicConfig dynamicConfig) : base(dynamicConfig)
        {
            _scheduler = scheduler;
        }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // No sharing is set, so each resolve creates a new tracking object, and
            // ExternallyOwned keeps the container from disposing it.
            builder.RegisterType<DefaultSocialNetworkTrackingController>()
                .As<ISocialNetworkTrackingController>()
                .ExternallyOwned();

            builder.RegisterType<DefaultSocialNetworkTrackingVerifier>()
                .As<ISocialNetworkTrackingVerifier>()
                .ExternallyOwned();

            builder.RegisterType<AndroidFacebookApi>()
                .As<IFacebookApi>()
                .SingleInstance();

            builder.Register(c =>
                    new AndroidFacebook(
                        c.Resolve<Activity>(),
                        c.Resolve<IActivityLifecycle>(),
                        c.Resolve<AndroidFacebookSettings>(),
                        c.Resolve<IFacebookApi>(),
                        c.Resolve<IAppEvents>()
                        )
                    )
                .SingleInstance();

            // The single AndroidFacebook is wrapped in the decorator, together with the scheduler,
            // and that decorator is then wrapped in the facade.
            builder.Register(c => new FacebookFacade(new FacebookActiveObjectDecorator(c.Resolve<AndroidFacebook>(), _scheduler)))
                .As<IFacebook>()
                .SingleInstance();


            // Registered without SingleInstance, so each resolve builds new settings from
            // FacebookSettings. The data processing options are fixed here rather than taken from
            // those settings.
            builder.Register(c =>
                {
                    var settings = c.Resolve<FacebookSettings>();
                    return new AndroidFacebookSettings(settings.AppId, settings.AppNamespace,
                        settings.ApiVersion, settings.Timeout, settings.FriendsLimit,
                        new DataProcessingOptions(new[] { "LDU" }, 0, 0),
                        settings.ClientToken,
                        settings.EnforceSessionChecking
                    );
                });

            // A new app-events object is made per dependency. The single AndroidFacebook keeps the
            // one it received when it was created.
            builder.RegisterType<AndroidAppEvents>()
                .As<IAppEvents>()
                .ExternallyOwned();
        }
    }
}
