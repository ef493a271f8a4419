/*
 * Adds the Android parts of the user service to the common module: login tracking, advertising id,
 * device info, authentication context, account deletion and registration strategies, and the
 * standalone registration module built on the Android strategies. base.Load runs first, so for any
 * service the common module also registers, Autofac resolves these later registrations by default.
 */
using Android.App;

using Autofac;

using ZALVETIA.Common.BootstrapperModules;

using UserService.Android;
using UserService.Authentication;
using UserService.Authentication.Android;
using UserService.InstallationTracking;
using UserService.Login.LoginOverRegistration.Registration;
using UserService.Logout;
using UserService.Registration.Standalone.Android;

namespace BrivaRix.Android.CompositionModules
{
    public class AndroidUserServiceModule : UserServiceCommonModule
    {
        private readonly Activity _activity;


        public AndroidUserServiceModule(Activity activity)
        {
            _activity = activity;
        }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // ExternallyOwned registrations are never disposed by the container.
            builder.RegisterType<TrackAndroidLogin>()
                .As<ITrackLoginStrategy>()
                .ExternallyOwned();

            // The advertising id provider is built once, when Load runs, from the activity given
            // to the constructor.
            builder.RegisterInstance(new AdvertisingIdProvider(_activity))
                .As<IAdvertisingIdProvider>()
                .ExternallyOwned();

            builder.RegisterType<DeviceInfoProvider>()
                .As<IAndroidDeviceInfoProvider>()
                .ExternallyOwned();

            // A single shared instance serves both the authentication context service and the
            // device GUID service.
            builder.RegisterType<AndroidAuthenticationContextProvider>()
                .As<IAuthenticationContextProvider<IAndroidAuthenticationContext>>()
                .As<IDeviceGuidProvider>()
                .SingleInstance();

            builder.RegisterType<AndroidDeleteAccountStrategy>()
                .As<IDeleteAccountStrategy>()
                .ExternallyOwned();

            builder.RegisterType<AndroidUserRegistrationStrategy>()
                .As<IRegistrationStrategy>()
                .ExternallyOwned();

            builder.RegisterModule<StandaloneRegistrationModule<AndroidUserRegistrationStrategy, AndroidDeleteAccountStrategy>>();
        }
    }
}
