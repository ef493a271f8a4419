// Stand-in for the maker's UserService SDK: the device-side pieces - the standalone user's
// registration (an installation id kept in a file), device ids, login tracking, and the Autofac module.
using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using UserService.API;
using UserService.Authentication;
using UserService.Authorization;
using UserService.InstallationTracking;
using UserService.Login.LoginOverRegistration.Registration;
using UserService.Logout;

namespace UserService.Authentication
{
    public interface IAdvertisingIdProvider
    {
        Task<string> GetAdvertisingIdAsync();
    }

    public interface IDeviceGuidProvider
    {
        string GetDeviceGuid();
    }

    public interface IAuthenticationContextProvider<out TContext>
    {
        TContext GetContext();
    }
}

namespace UserService.Login.LoginOverRegistration.Registration
{
    public interface IRegistrationStrategy
    {
        string GetOrRegisterUserGuid();
    }
}

namespace UserService.Logout
{
    public interface IDeleteAccountStrategy
    {
        void DeleteAccount();
    }
}

namespace UserService.InstallationTracking
{
    public interface ITrackLoginStrategy
    {
        void TrackLogin(string userId);
        DateTime? LastLogin { get; }
    }
}

namespace UserService.Android
{
    public interface IAndroidDeviceInfoProvider
    {
        string DeviceModel { get; }
        string OsVersion { get; }
    }

    public class DeviceInfoProvider : IAndroidDeviceInfoProvider
    {
        public string DeviceModel => Environment.MachineName;
        public string OsVersion => Environment.OSVersion.VersionString;
    }

    // No advertising id on this device: answers an empty one (the activity is kept for the caller).
    public class AdvertisingIdProvider : IAdvertisingIdProvider
    {
        public AdvertisingIdProvider(object activity)
        {
            Activity = activity;
        }

        public object Activity { get; }

        public Task<string> GetAdvertisingIdAsync() => Task.FromResult(string.Empty);
    }

    public class TrackAndroidLogin : ITrackLoginStrategy
    {
        public DateTime? LastLogin { get; private set; }
        public string LastUserId { get; private set; }

        public void TrackLogin(string userId)
        {
            LastUserId = userId;
            LastLogin = DateTime.UtcNow;
        }
    }
}

namespace UserService.Authentication.Android
{
    public interface IAndroidAuthenticationContext
    {
        string InstallationId { get; }
        string DeviceModel { get; }
    }

    public class AndroidAuthenticationContextProvider : IAuthenticationContextProvider<IAndroidAuthenticationContext>, IDeviceGuidProvider
    {
        private readonly IRegistrationStrategy _registration;
        private readonly UserService.Android.IAndroidDeviceInfoProvider _deviceInfo;

        public AndroidAuthenticationContextProvider(IRegistrationStrategy registration, UserService.Android.IAndroidDeviceInfoProvider deviceInfo)
        {
            _registration = registration;
            _deviceInfo = deviceInfo;
        }

        public IAndroidAuthenticationContext GetContext() => new Context(_registration.GetOrRegisterUserGuid(), _deviceInfo.DeviceModel);

        public string GetDeviceGuid() => _registration.GetOrRegisterUserGuid();

        private class Context : IAndroidAuthenticationContext
        {
            public Context(string installationId, string deviceModel)
            {
                InstallationId = installationId;
                DeviceModel = deviceModel;
            }

            public string InstallationId { get; }
            public string DeviceModel { get; }
        }
    }
}

namespace UserService.Registration.Standalone.Android
{
    // The standalone user is this installation: a GUID made once and kept in a file.
    public class AndroidUserRegistrationStrategy : IRegistrationStrategy
    {
        private readonly object _sync = new object();

        public static string StorePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lantavex", "user_service_guid");

        public string GetOrRegisterUserGuid()
        {
            lock (_sync)
            {
                if (File.Exists(StorePath))
                {
                    return File.ReadAllText(StorePath).Trim();
                }

                var guid = Guid.NewGuid().ToString("N");
                Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
                File.WriteAllText(StorePath, guid);
                return guid;
            }
        }
    }

    public class AndroidDeleteAccountStrategy : IDeleteAccountStrategy
    {
        public void DeleteAccount()
        {
            if (File.Exists(AndroidUserRegistrationStrategy.StorePath))
            {
                File.Delete(AndroidUserRegistrationStrategy.StorePath);
            }
        }
    }

    // Registers the user service with the given registration and delete-account strategies.
    public class StandaloneRegistrationModule<TRegistration, TDeleteAccount> : Module
        where TRegistration : IRegistrationStrategy
        where TDeleteAccount : IDeleteAccountStrategy
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<TRegistration>().As<IRegistrationStrategy>().SingleInstance().PreserveExistingDefaults();
            builder.RegisterType<TDeleteAccount>().As<IDeleteAccountStrategy>().SingleInstance().PreserveExistingDefaults();
            builder.RegisterType<UserServiceSettings>().AsSelf().SingleInstance().PreserveExistingDefaults();
            builder.RegisterType<UserServiceApi>().AsSelf().SingleInstance();
            builder.RegisterType<AuthorizationContextProvider>().AsSelf().As<IAuthorizationContextProvider>().SingleInstance();
            builder.RegisterType<UserServiceFacade>().As<IUserServiceFacade>().As<IAuthorizationFacade>().SingleInstance();
        }
    }
}
