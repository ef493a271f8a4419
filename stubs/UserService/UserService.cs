// Stand-in for the maker's UserService SDK (sign-in to the user service): authenticators for each
// credential, the facade that logs in / connects over HTTP to the user service (whose address is a
// setting: LANTAVEX_USER_SERVICE_URL, by default the servers' address LANTAVEX_SERVER_URL on this machine),
// and the session it keeps.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UserService.API;
using UserService.API.Exceptions;
using UserService.API.Login.Models;
using UserService.Authentication;
using UserService.Authenticators;
using UserService.Authorization;
using UserService.Login.LoginOverRegistration.Registration;

namespace UserService
{
    public class ConnectEvaluationResult
    {
        public bool? ConnectAvailable { get; set; }
        public string ConnectedUserId { get; set; }
    }

    public interface IUserServiceFacade
    {
        Task LoginAsync(IAuthenticator authenticator, CancellationToken token);
        Task ReloginAsync(CancellationToken token);
        Task<UserInfoResponse> GetUserInfoAsync(CancellationToken token);
        Task<ConnectEvaluationResult> EvaluateConnectAsync(IAuthenticator authenticator, CancellationToken token);
        Task ConnectAsync(IAuthenticator authenticator, CancellationToken token);
    }

    public class UserServiceSettings
    {
        public string BaseUrl { get; set; } =
            Environment.GetEnvironmentVariable("LANTAVEX_USER_SERVICE_URL") ?? Servers.StandInServer.SettingUrl.TrimEnd('/') + "/user-service/";
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);
    }

    public class UserServiceFacade : IUserServiceFacade, IAuthorizationFacade
    {
        private readonly UserServiceApi _api;
        private readonly AuthorizationContextProvider _contextProvider;
        private readonly IRegistrationStrategy _registration;
        private IAuthenticator _lastAuthenticator;

        public UserServiceFacade(UserServiceApi api, AuthorizationContextProvider contextProvider, IRegistrationStrategy registration)
        {
            _api = api;
            _contextProvider = contextProvider;
            _registration = registration;
        }

        public async Task LoginAsync(IAuthenticator authenticator, CancellationToken token)
        {
            var session = await _api.PostAsync<LoginResponse>("login", Credentials(authenticator), null, token).ConfigureAwait(false);
            _contextProvider.SetContext(new AuthorizationContext(new SessionToken(session.sessionToken), session.userId, session.sessionId));
            _lastAuthenticator = authenticator;
        }

        public Task ReloginAsync(CancellationToken token)
        {
            if (_lastAuthenticator == null)
            {
                throw new InvalidOperationException("Relogin before any login");
            }

            return LoginAsync(_lastAuthenticator, token);
        }

        public Task<UserInfoResponse> GetUserInfoAsync(CancellationToken token) =>
            _api.PostAsync<UserInfoResponse>("user/info", new JObject(), SessionToken(), token);

        public Task<ConnectEvaluationResult> EvaluateConnectAsync(IAuthenticator authenticator, CancellationToken token) =>
            _api.PostAsync<ConnectEvaluationResult>("connect/evaluate", Credentials(authenticator), SessionToken(), token);

        public Task ConnectAsync(IAuthenticator authenticator, CancellationToken token) =>
            _api.PostAsync<JObject>("connect", Credentials(authenticator), SessionToken(), token);

        public Task<string> GetSessionTokenAsync() => Task.FromResult(_contextProvider.AuthorizationContext?.SessionToken.Value);

        private string SessionToken() =>
            _contextProvider.AuthorizationContext?.SessionToken.Value ?? throw new UserServiceApiException("10114", "Not logged in");

        private JObject Credentials(IAuthenticator authenticator)
        {
            var credentials = new JObject
            {
                ["credentialType"] = authenticator.CredentialType,
                ["clientType"] = authenticator.ClientType,
                ["token"] = authenticator.Token
            };
            if (authenticator is StandaloneUserAuthenticator)
            {
                credentials["token"] = _registration.GetOrRegisterUserGuid();
            }

            return credentials;
        }
    }
}

namespace UserService.API
{
    // Posts JSON to the user service; an answer with an errorCode becomes the matching exception.
    public class UserServiceApi
    {
        private readonly UserServiceSettings _settings;
        private readonly HttpClient _client;

        public UserServiceApi(UserServiceSettings settings)
        {
            _settings = settings;
            _client = new HttpClient { Timeout = settings.Timeout };
        }

        public async Task<T> PostAsync<T>(string method, JObject body, string sessionToken, CancellationToken token)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, _settings.BaseUrl.TrimEnd('/') + "/" + method)
            {
                Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json")
            };
            if (sessionToken != null)
            {
                request.Headers.TryAddWithoutValidation("sessionToken", sessionToken);
            }

            using (var response = await _client.SendAsync(request, token).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var json = string.IsNullOrWhiteSpace(content) ? new JObject() : JObject.Parse(content);
                var errorCode = (string)json["errorCode"];
                if (!string.IsNullOrEmpty(errorCode) && errorCode != "0")
                {
                    throw UserServiceApiException.Create(errorCode, (string)json["errorDescription"]);
                }

                if (!response.IsSuccessStatusCode)
                {
                    throw new UserServiceApiException(((int)response.StatusCode).ToString(), content);
                }

                return (json["result"] ?? json).ToObject<T>();
            }
        }
    }
}

namespace UserService.API.Login.Models
{
    public class LoginResponse
    {
        public string sessionToken { get; set; }
        public string sessionId { get; set; }
        public string userId { get; set; }
    }

    public class UserInfoResponse
    {
        public string userId { get; set; }
        public string sessionId { get; set; }
        public string[] activeCredentialTypes { get; set; }
    }
}

namespace UserService.API.Exceptions
{
    public class UserServiceApiException : Exception
    {
        public UserServiceApiException(string errorCode, string message) : base($"User service error {errorCode}: {message}")
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }

        public static UserServiceApiException Create(string errorCode, string message)
        {
            switch (errorCode)
            {
                case "10101": return new UserIsBannedException(errorCode, message);
                case "10102": return new UnsupportedClientVersionException(errorCode, message);
                case "10201": return new MergeLimitReachedException(errorCode, message);
                case "10202": return new UserReachedConnectLimitException(errorCode, message);
                default: return new UserServiceApiException(errorCode, message);
            }
        }
    }

    public class UserIsBannedException : UserServiceApiException
    {
        public UserIsBannedException(string errorCode, string message) : base(errorCode, message) { }
    }

    public class UnsupportedClientVersionException : UserServiceApiException
    {
        public UnsupportedClientVersionException(string errorCode, string message) : base(errorCode, message) { }
    }

    public class MergeLimitReachedException : UserServiceApiException
    {
        public MergeLimitReachedException(string errorCode, string message) : base(errorCode, message) { }
    }

    public class UserReachedConnectLimitException : UserServiceApiException
    {
        public UserReachedConnectLimitException(string errorCode, string message) : base(errorCode, message) { }
    }
}

namespace UserService.Authenticators
{
    public interface IAuthenticator
    {
        string CredentialType { get; }
        string ClientType { get; }
        string Token { get; }
    }

    public abstract class TokenAuthenticator : IAuthenticator
    {
        protected TokenAuthenticator(string credentialType, string clientType, string token)
        {
            CredentialType = credentialType;
            ClientType = clientType;
            Token = token;
        }

        public string CredentialType { get; }
        public string ClientType { get; }
        public string Token { get; }
    }

    // The device's own (standalone) user; its token is the registered installation id.
    public class StandaloneUserAuthenticator : TokenAuthenticator
    {
        public StandaloneUserAuthenticator(string clientType) : base("standalone", clientType, null) { }
    }

    public class OneConnectAccessToken : TokenAuthenticator
    {
        public OneConnectAccessToken(string clientType, string token) : base("oneconnect", clientType, token) { }
    }

    public class AppleIdToken : TokenAuthenticator
    {
        public AppleIdToken(string clientType, string token) : base("apple", clientType, token) { }
    }

    public class GoogleIdToken : TokenAuthenticator
    {
        public GoogleIdToken(string clientType, string token) : base("google", clientType, token) { }
    }

    public class FacebookAccessToken : TokenAuthenticator
    {
        public FacebookAccessToken(string clientType, string token) : base("facebook", clientType, token) { }
    }

    public class FacebookLimitedLoginToken : TokenAuthenticator
    {
        public FacebookLimitedLoginToken(string clientType, string token) : base("facebook_limited", clientType, token) { }
    }
}

namespace UserService.Authorization
{
    public class SessionToken
    {
        public SessionToken(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public class AuthorizationContext
    {
        public AuthorizationContext(SessionToken sessionToken, string userId, string sessionId)
        {
            SessionToken = sessionToken;
            UserId = userId;
            SessionId = sessionId;
        }

        public SessionToken SessionToken { get; }
        public string UserId { get; }
        public string SessionId { get; }
    }

    public interface IAuthorizationContextProvider
    {
        AuthorizationContext AuthorizationContext { get; }
        void ResetSessionToken();
        void RemoveContext();
    }

    public interface IAuthorizationFacade
    {
        Task<string> GetSessionTokenAsync();
    }

    // Before a sign-in (and after the context is removed) the context is there, without a session token.
    public class AuthorizationContextProvider : IAuthorizationContextProvider
    {
        private static AuthorizationContext Empty => new AuthorizationContext(new SessionToken(null), null, null);

        public AuthorizationContext AuthorizationContext { get; private set; } = Empty;

        public void SetContext(AuthorizationContext context) => AuthorizationContext = context;

        public void ResetSessionToken()
        {
            var context = AuthorizationContext;
            if (context != null)
            {
                AuthorizationContext = new AuthorizationContext(new SessionToken(null), context.UserId, context.SessionId);
            }
        }

        public void RemoveContext() => AuthorizationContext = Empty;
    }
}
