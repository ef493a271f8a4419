// Stand-in for the maker's Facebook SDK wrapper (Facebook.Common, Facebook.XA): plain - there is no
// Facebook here. Sign-in succeeds only for the test user that settings name (LANTAVEX_FACEBOOK_TOKEN,
// LANTAVEX_FACEBOOK_USER_ID), else it reports the user cancelled; the rest keeps what is set on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Facebook.Common.Exceptions;
using Facebook.Common.Model;

namespace Facebook.Common
{
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Nothing = default(Unit);

        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
    }

    public class DataProcessingOptions
    {
        public DataProcessingOptions(string[] options, int country, int state)
        {
            Options = options;
            Country = country;
            State = state;
        }

        public string[] Options { get; }
        public int Country { get; }
        public int State { get; }
    }

    public class FacebookSettings
    {
        public string AppId { get; set; }
        public string AppNamespace { get; set; }
        public string ApiVersion { get; set; }
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);
        public int FriendsLimit { get; set; } = 100;
        public string ClientToken { get; set; }
        public bool EnforceSessionChecking { get; set; }
    }

    public interface IAppEvents
    {
        void LogEvent(string name);
    }

    public interface IFacebookApi
    {
        Task<IEnumerable<FacebookFriend>> GetFriends(FacebookToken token);
    }

    public interface IFacebook
    {
        IReadOnlyCollection<string> GrantedPermissions { get; }
        Task<FacebookUser> Authenticate(IEnumerable<string> permissions, bool ignoreCachedToken);
        Task<FacebookUser> GetMe();
        Task<IEnumerable<FacebookFriend>> GetFriends();
        Task<Unit> SendAppRequest(string message, string title, IEnumerable<string> facebookUids);
        Task<Unit> RequestNewPermissions(IEnumerable<string> permissions);
        Task<Unit> Logout();
        string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool authenticated);
        void LogEvent(string name);
    }

    // Hands calls on to the wrapped Facebook.
    public class FacebookFacade : IFacebook
    {
        private readonly IFacebook _inner;

        public FacebookFacade(IFacebook inner)
        {
            _inner = inner;
        }

        public IReadOnlyCollection<string> GrantedPermissions => _inner.GrantedPermissions;
        public Task<FacebookUser> Authenticate(IEnumerable<string> permissions, bool ignoreCachedToken) => _inner.Authenticate(permissions, ignoreCachedToken);
        public Task<FacebookUser> GetMe() => _inner.GetMe();
        public Task<IEnumerable<FacebookFriend>> GetFriends() => _inner.GetFriends();
        public Task<Unit> SendAppRequest(string message, string title, IEnumerable<string> facebookUids) => _inner.SendAppRequest(message, title, facebookUids);
        public Task<Unit> RequestNewPermissions(IEnumerable<string> permissions) => _inner.RequestNewPermissions(permissions);
        public Task<Unit> Logout() => _inner.Logout();
        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool authenticated) => _inner.GetAuthenticatedUserPictureUri(userId, width, height, authenticated);
        public void LogEvent(string name) => _inner.LogEvent(name);
    }

    // Runs each call on the given scheduler (the SDK's thread), one at a time.
    public class FacebookActiveObjectDecorator : IFacebook
    {
        private readonly IFacebook _inner;
        private readonly TaskFactory _factory;

        public FacebookActiveObjectDecorator(IFacebook inner, TaskScheduler scheduler)
        {
            _inner = inner;
            _factory = new TaskFactory(scheduler ?? TaskScheduler.Default);
        }

        private Task<T> Run<T>(Func<Task<T>> call) => _factory.StartNew(call).Unwrap();

        public IReadOnlyCollection<string> GrantedPermissions => _inner.GrantedPermissions;
        public Task<FacebookUser> Authenticate(IEnumerable<string> permissions, bool ignoreCachedToken) => Run(() => _inner.Authenticate(permissions, ignoreCachedToken));
        public Task<FacebookUser> GetMe() => Run(_inner.GetMe);
        public Task<IEnumerable<FacebookFriend>> GetFriends() => Run(_inner.GetFriends);
        public Task<Unit> SendAppRequest(string message, string title, IEnumerable<string> facebookUids) => Run(() => _inner.SendAppRequest(message, title, facebookUids));
        public Task<Unit> RequestNewPermissions(IEnumerable<string> permissions) => Run(() => _inner.RequestNewPermissions(permissions));
        public Task<Unit> Logout() => Run(_inner.Logout);
        public string GetAuthenticatedUserPictureUri(string userId, int width, int height, bool authenticated) => _inner.GetAuthenticatedUserPictureUri(userId, width, height, authenticated);
        public void LogEvent(string name) => _inner.LogEvent(name);
    }
}

namespace Facebook.Common.Model
{
    public enum Gender { Unknown, Male, Female }

    public class FacebookToken
    {
        public FacebookToken(string token, DateTime expires)
        {
            Token = token;
            Expires = expires;
        }

        public string Token { get; }
        public DateTime Expires { get; }
    }

    public class FacebookFriend
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName => string.Join(" ", new[] { FirstName, LastName }.Where(n => !string.IsNullOrEmpty(n)));
        public string PictureUrl { get; set; }
    }

    public class FacebookUser : FacebookFriend
    {
        public string Email { get; set; }
        public Gender Gender { get; set; }
        public int FriendsInAppCount { get; set; }
        public FacebookToken AccessToken { get; set; }
        public FacebookToken AuthToken { get; set; }
    }
}

namespace Facebook.Common.Exceptions
{
    public class FacebookException : Exception
    {
        public FacebookException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class FacebookNoInternetException : FacebookException
    {
        public FacebookNoInternetException(string message) : base(message) { }
    }

    public class FacebookUnauthorizedCallException : FacebookException
    {
        public FacebookUnauthorizedCallException(string message) : base(message) { }
    }

    public class FacebookUserCancelledException : FacebookException
    {
        public FacebookUserCancelledException(string message) : base(message) { }
    }

    public class FacebookNoPermissionException : FacebookException
    {
        public FacebookNoPermissionException(string message) : base(message) { }
    }
}

namespace Facebook.Common.LimitedFacebookWrapper
{
    public class NotSupportedInLimitedModeException : FacebookException
    {
        public NotSupportedInLimitedModeException(string message) : base(message) { }
    }
}

namespace Facebook.Common.Entities
{
    public class AppRequest
    {
        public string Message { get; set; }
        public string Title { get; set; }
        public IList<string> To { get; set; } = new List<string>();
    }
}

namespace Facebook.Common.View
{
    public enum LoginBehavior { NativeWithFallback, WebOnly }
}
