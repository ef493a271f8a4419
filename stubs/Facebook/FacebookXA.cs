// Stand-in for the maker's Facebook SDK binding for Xamarin.Android (Facebook.XA): plain, see Facebook.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Facebook.Common;
using Facebook.Common.Entities;
using Facebook.Common.Exceptions;
using Facebook.Common.Model;

namespace Facebook.XA
{
    public class AndroidFacebookSettings : FacebookSettings
    {
        public AndroidFacebookSettings(string appId, string appNamespace, string apiVersion, TimeSpan timeout, int friendsLimit,
            DataProcessingOptions dataProcessingOptions, string clientToken, bool enforceSessionChecking)
        {
            AppId = appId;
            AppNamespace = appNamespace;
            ApiVersion = apiVersion;
            Timeout = timeout;
            FriendsLimit = friendsLimit;
            DataProcessingOptions = dataProcessingOptions;
            ClientToken = clientToken;
            EnforceSessionChecking = enforceSessionChecking;
        }

        public DataProcessingOptions DataProcessingOptions { get; }
    }

    public class AndroidAppEvents : IAppEvents
    {
        public List<string> LoggedEvents { get; } = new List<string>();

        public void LogEvent(string name)
        {
            lock (LoggedEvents) LoggedEvents.Add(name);
        }
    }

    // Friends of the test user: none here.
    public class AndroidFacebookApi : IFacebookApi
    {
        public Task<IEnumerable<FacebookFriend>> GetFriends(FacebookToken token) => Task.FromResult(Enumerable.Empty<FacebookFriend>());
    }

    public class AndroidFacebook : IFacebook
    {
        private readonly AndroidFacebookSettings _settings;
        private readonly IFacebookApi _api;
        private readonly IAppEvents _appEvents;
        private readonly HashSet<string> _granted = new HashSet<string>();
        private FacebookUser _user;

        public static string ApplicationId { get; private set; }

        // The activity and its lifecycle are the device's; nothing here needs them.
        public AndroidFacebook(object activity, object activityLifecycle, AndroidFacebookSettings settings, IFacebookApi api, IAppEvents appEvents)
        {
            _settings = settings;
            _api = api;
            _appEvents = appEvents;
        }

        public static void Initialize(object applicationContext, string applicationId) => ApplicationId = applicationId;

        public IReadOnlyCollection<string> GrantedPermissions => _granted.ToList();

        public List<AppRequest> SentRequests { get; } = new List<AppRequest>();

        /// <summary>
        /// Sign-in here shows no login screen, unlike the Facebook SDK, which signs the user in
        /// through its own login UI. A token read from the environment stands in for that login,
        /// and a missing or empty token fails as a cancelled sign-in. The test user it builds is
        /// reused until Logout or until ignoreCachedToken is passed.
        /// </summary>
        public Task<FacebookUser> Authenticate(IEnumerable<string> permissions, bool ignoreCachedToken)
        {
            if (_user == null || ignoreCachedToken)
            {
                var token = Environment.GetEnvironmentVariable("LANTAVEX_FACEBOOK_TOKEN");
                if (string.IsNullOrEmpty(token))
                {
                    throw new FacebookUserCancelledException("Facebook sign-in is not available on this device");
                }

                var id = Environment.GetEnvironmentVariable("LANTAVEX_FACEBOOK_USER_ID") ?? "0";
                var expires = DateTime.UtcNow.Add(TimeSpan.FromDays(60));
                _user = new FacebookUser
                {
                    Id = id,
                    FirstName = "Test",
                    LastName = "User",
                    AccessToken = new FacebookToken(token, expires),
                    AuthToken = new FacebookToken(token, expires)
                };
            }

            foreach (var permission in permissions) _granted.Add(permission);
            return Task.FromResult(_user);
        }

        public Task<FacebookUser> GetMe() => Task.FromResult(_user ?? throw new FacebookUnauthorizedCallException("Not signed in to Facebook"));

        public Task<IEnumerable<FacebookFriend>> GetFriends() =>
            _user == null ? throw new FacebookUnauthorizedCallException("Not signed in to Facebook") : _api.GetFriends(_user.AccessToken);

        /// <summary>
        /// Nothing is sent, unlike the Facebook SDK, which shows its request dialog: the request is
        /// only recorded in SentRequests, and a null uid list is kept as an empty one.
        /// </summary>
        public Task<Unit> SendAppRequest(string message, string title, IEnumerable<string> facebookUids)
        {
            SentRequests.Add(new AppRequest { Message = message, Title = title, To = facebookUids?.ToList() ?? new List<string>() });
            return Task.FromResult(Unit.Nothing);
        }

        public Task<Unit> RequestNewPermissions(IEnumerable<string> permissions)
        {
            if (_user == null) throw new FacebookUnauthorizedCallException("Not signed in to Facebook");
            foreach (var permission in permissions) _granted.Add(permission);
            return Task.FromResult(Unit.Nothing);
        }

        public Task<Unit> Logout()
        {
            _user = null;
            _granted.Clear();
            return Task.FromResult(Unit.Nothing);
        }

        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool authenticated)
        {
            if (authenticated && _user == null) throw new FacebookUnauthorizedCallException("Not signed in to Facebook");
            return $"https://graph.facebook.invalid/{Uri.EscapeDataString(userId ?? string.Empty)}/picture?width={width}&height={height}";
        }

        public void LogEvent(string name) => _appEvents.LogEvent(name);
    }
}
