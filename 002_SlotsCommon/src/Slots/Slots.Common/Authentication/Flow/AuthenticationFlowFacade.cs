/*
 * Runs the login and logout flows over the user service. A login picks a credential type and gets
 * that provider's token through AuthenticationUserContext. It then logs into the user service and
 * fetches user info to build the session. Finally it clears the other providers' stored
 * credentials and publishes state and session events. LoginWithInternalAsync wraps every attempt,
 * turning known server and version errors into LoginFlowResult subtypes. PreLoginFlowAsync chooses
 * a login from whatever credentials UserSettings still holds, falling back to asking the user. The
 * OneConnect client is created lazily from its factory and is needed here only for logout.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Extensions;
using Monosyne.Serialization;
using OneConnect;
using Slots.Common.API.Model.UserService;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Loading;
using Slots.Common.Authentication.Model;
using Slots.Common.Authentication.OneConnect;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Session;
using UserService;
using UserService.API;
using UserService.API.Exceptions;
using UserService.API.Login.Models;
using UserService.Authenticators;
using UserService.Authorization;
using UserServiceAuthenticator = UserService.Authenticators.StandaloneUserAuthenticator;
using AuthenticationResultResponse = Slots.Common.API.Model.UserService.AuthenticationResultResponse;

namespace Slots.Common.Authentication.Flow
{
    public class AuthenticationFlowFacade : IAuthenticationFlowFacade
    {
        private readonly IUserServiceFacade _userService;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly UserSettings _userSettings;
        private readonly ISocialService _socialService;
        private readonly AuthenticationUserContext _authUserContext;
        private readonly IAuthorizationContextProvider _contextProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDeeplinkEventStream _deeplinkEventStream;
        private readonly IGameLoadingEventStream _loadingEventStream;
        private readonly SessionManager _sessionManager;
        private IOneConnect _oneConnect;
        private readonly Func<IOneConnect> _oneConnectFunc;
        private readonly IUserServiceFacade _userServiceFacade;
        private readonly ISessionValidationController _sessionValidationController;
        private IOneConnect OneConnect => _oneConnect ?? (_oneConnect = _oneConnectFunc());

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("AuthenticationFlowFacade");

        public AuthenticationFlowFacade(
            IUserServiceFacade userService,
            ILantavexDeviceInfo deviceInfo,
            UserSettings userSettings,
            ISocialService socialService,
            AuthenticationUserContext authUserContext,
            IAuthorizationContextProvider contextProvider,
            IEventAggregator eventAggregator,
            IDeeplinkEventStream deeplinkEventStream,
            IGameLoadingEventStream loadingEventStream,
            SessionManager sessionManager,
            Func<IOneConnect> oneConnectFunc,
            IUserServiceFacade userServiceFacade,
            ISessionValidationController sessionValidationController)
        {
            _userService = userService;
            _deviceInfo = deviceInfo;
            _userSettings = userSettings;
            _socialService = socialService;
            _authUserContext = authUserContext;
            _contextProvider = contextProvider;
            _eventAggregator = eventAggregator;
            _deeplinkEventStream = deeplinkEventStream;
            _loadingEventStream = loadingEventStream;
            _sessionManager = sessionManager;
            _oneConnectFunc = oneConnectFunc;
            _userServiceFacade = userServiceFacade;
            _sessionValidationController = sessionValidationController;
        }

        public Task<LoginFlowResult> LoginWithAsync(CredentialType credentialType, bool needMerge, bool forced, CancellationToken token)
        {
            return LoginWithInternalAsync(() => LoginInternalAsync(credentialType, forced, token), token);
        }

        /// <summary>
        /// Shared wrapper for every login attempt. An existing session token is reset before the
        /// attempt, and SessionRestoreEvent is sent only when such a token existed and the attempt
        /// succeeded. A version rejection gives ClientOutOfDateResult. Server error code 10114
        /// clears the stored standalone id and the authorization context and gives
        /// NeedReloginResult. A ban is reported and rethrown, and any other exception propagates.
        /// Fetching user info runs outside the try, so its errors are never mapped.
        /// </summary>
        private async Task<LoginFlowResult> LoginWithInternalAsync(Func<Task<AuthenticationState>> loginAction, CancellationToken token)
        {
            Log.Info("Login flow started");

            AuthenticationState state;

            try
            {
                // With no context provider or no token, the null-conditional chain yields null and
                // the plain branch runs.
                if (!String.IsNullOrEmpty(_contextProvider?.AuthorizationContext.SessionToken?.Value))
                {
                    _contextProvider.ResetSessionToken();
                    state = await loginAction();
                    _eventAggregator.SendMessage<SessionRestoreEvent>();
                }
                else
                {
                    state = await loginAction();
                }
            }
            catch (UserIsBannedException e)
            {
                _loadingEventStream.LoadingError(nameof(UserIsBannedException), e.ToString());
                throw;
            }
            catch (UnsupportedClientVersionException e)
            {
                _loadingEventStream.LoadingError(nameof(UnsupportedClientVersionException), e.ToString());
                return new ClientOutOfDateResult(true);
            }
            catch (AggregateException e) when (e.InnerExceptions.Any(x => x is UnsupportedClientVersionException || x.InnerException is UnsupportedClientVersionException))
            {
                // Matches a version rejection only up to one level deep: as a direct inner
                // exception of the aggregate or as the inner exception of one of those.
                _loadingEventStream.LoadingError(nameof(AggregateException), e.ToString());
                return new ClientOutOfDateResult(true);
            }
            catch (UserServiceApiException e) when (e.ErrorCode == 10114.ToString())
            {
                // Clearing AuthenticationGuid stops PreLoginFlowAsync from falling back to a
                // standalone login with it.
                _userSettings.AuthenticationGuid = null;
                _contextProvider.RemoveContext();

                return new NeedReloginResult();
            }
            
            var result = await GetAuthenticationResult(state, token);
            Log.Info("Login flow finished");
            return new SuccessfulLoginResult(state){ Response = result };
        }

        /// <summary>
        /// Authenticates with the chosen provider and logs into the user service, returning the
        /// state that later decides which stored credentials are cleared. A credential type not
        /// listed leaves the state NotAuthenticated and logs into nothing.
        /// </summary>
        private async Task<AuthenticationState> LoginInternalAsync(CredentialType credentialType, bool forced, CancellationToken token)
        {
            Log.Info("Login attempt to " + credentialType);
            var state = AuthenticationState.NotAuthenticated;
            switch (credentialType)
            {
                case CredentialType.Standalone:
                    state = AuthenticationState.Standalone;
                    // Standalone login sends only the device's client type, with no provider step.
                    await _userService.LoginAsync(new UserServiceAuthenticator(_deviceInfo.GetClientType(CredentialType.Standalone).String()), token);
                    break;
                case CredentialType.SocialNetwork:
                    state = AuthenticationState.SocialNetwork;
                    var socialUserInfo = await _authUserContext.GetSocialNetworkUserInfo();
                    await _userService.LoginAsync(socialUserInfo.GetAuthenticator(_deviceInfo), token);
                    break;
                case CredentialType.OneConnect:
                    state = AuthenticationState.OneConnect;
                    var oneConnectUserInfo = await _authUserContext.GetOneConnectUserInfo();                    
                    await _userService.LoginAsync(new OneConnectAccessToken(_deviceInfo.GetClientType(CredentialType.OneConnect).String(), oneConnectUserInfo.Token), token);
                    break;
                case CredentialType.Apple:
                    state = AuthenticationState.Apple;                    
                    // When forced, the stored Apple info is reused without prompting, so it must
                    // already be set; otherwise the Apple sign-in runs and stores its result.
                    var appleInfo = forced ? _userSettings.AppleUserInfo : await _authUserContext.GetAppleUserInfo(token: token);
                    await _userService.LoginAsync(new AppleIdToken(_deviceInfo.GetClientType(CredentialType.Apple).String(),
                        appleInfo.Token), token);
                    break;
                case CredentialType.Google:
                    state = AuthenticationState.Google;
                    var googleUserInfo = await _authUserContext.GetGoogleUserInfo();
                    await _userService.LoginAsync(new GoogleIdToken(_deviceInfo.GetClientType(CredentialType.Google).String(),
                        googleUserInfo.Token), token);
                    break;
            }

            return state;
        }

        /// <summary>
        /// Builds the session after the user service login. The account id is saved to settings
        /// before being parsed as a long, so a non-numeric id is stored and then fails with
        /// FormatException. The session token is read from the authorization context. Stored
        /// credentials are adjusted, the session is tracked and the state event is sent, in that
        /// order, before the result is returned. The events are sent without awaiting.
        /// </summary>
        private async Task<AuthenticationResultResponse> GetAuthenticationResult(AuthenticationState state, CancellationToken token)
        {
            var userResponse = await _userServiceFacade.GetUserInfoAsync(token);

            _userSettings.SaAccountId = userResponse.userId;

            var sessionInfo = new ApiSessionInfo
            {
                sessionId = userResponse.sessionId,
                userDbId = long.Parse(userResponse.userId),
                sessionToken = _contextProvider.AuthorizationContext.SessionToken.Value,
                activeCredentialTypes = userResponse.activeCredentialTypes
            };

            AuthenticationChanged(state);

            TrackNewSession(sessionInfo, state);

            _eventAggregator.SendMessageAsync(new AuthenticationStateChangedEvent(state));

            var result = new AuthenticationResultResponse
            {
                sessionInfo = sessionInfo,
                firstLogin = _userSettings.FirstLobbyRun,
            };
            
            return result;
        }

        private void TrackNewSession(ApiSessionInfo sessionInfo, AuthenticationState state)
        {
            _loadingEventStream.LoginRequestSent();
            _sessionManager.Session = sessionInfo;

            _eventAggregator.SendMessageAsync(new AuthenticationSessionChangedEvent(sessionInfo));
            // Deeplink login tracking is skipped for NotAuthenticated, the state an unlisted
            // credential type returns.
            if (state != AuthenticationState.NotAuthenticated)
            {
                _deeplinkEventStream.LoginTracking(state);
            }
        }

        /// <summary>
        /// Clears the stored credentials of each provider but the one just used, so
        /// PreLoginFlowAsync will next pick the current one. Example: after an Apple login, social
        /// and OneConnect info are cleared while AppleUserInfo stays. Only NotAuthenticated also
        /// clears AuthenticationGuid, which ends standalone auto-login; a Standalone login keeps
        /// it.
        /// </summary>
        private void AuthenticationChanged(AuthenticationState state)
        {
            switch (state)
            {
                case AuthenticationState.SocialNetwork:
                    _userSettings.OneConnectUserInfo = null;
                    _userSettings.AppleUserInfo = null;
                    break;
                case AuthenticationState.OneConnect:
                    _userSettings.SocialNetworkUserInfo = null;
                    _userSettings.AppleUserInfo = null;
                    break;
                case AuthenticationState.Apple:
                    _userSettings.SocialNetworkUserInfo = null;
                    _userSettings.OneConnectUserInfo = null;
                    break;
                case AuthenticationState.NotAuthenticated:
                    _userSettings.SocialNetworkUserInfo = null;
                    _userSettings.OneConnectUserInfo = null;
                    _userSettings.AppleUserInfo = null;                    
                    _userSettings.AuthenticationGuid = null;
                    break;
                case AuthenticationState.Standalone:
                    _userSettings.SocialNetworkUserInfo = null;
                    _userSettings.OneConnectUserInfo = null;
                    _userSettings.AppleUserInfo = null;                    
                    break;
            }
        }

        /// <summary>
        /// Local state is cleared and announced before the provider logouts are awaited, so it is
        /// reset even if a provider logout throws. A failing social logout skips the OneConnect
        /// logout.
        /// </summary>
        public async Task LogoutAsync(CancellationToken token)
        {
            Log.Info("Logout");
            AuthenticationChanged(AuthenticationState.NotAuthenticated);

            _eventAggregator.SendMessageAsync(new AuthenticationStateChangedEvent(AuthenticationState.NotAuthenticated));

            _sessionManager.Session = null;

            await _socialService.LogoutAsync();
            await OneConnect.Logout();
        }
        
        /// <summary>
        /// Picks one login from stored credentials in a fixed priority: OneConnect, social network,
        /// Apple, Google, then a standalone id, else ChooseCredentialsResult. For example, with
        /// both OneConnect and Apple info stored, OneConnect is used and the Apple check never
        /// runs. None of these calls is forced.
        /// </summary>
        public async Task<LoginFlowResult> PreLoginFlowAsync(CancellationToken token)
        {
            if (_userSettings.OneConnectUserInfo != null)
            {
                return await LoginWithAsync(CredentialType.OneConnect, false, false, token);
            }

            if (_userSettings.SocialNetworkUserInfo != null)
            {
                return await LoginWithAsync(CredentialType.SocialNetwork, false, false, token);
            }

            if (_userSettings.AppleUserInfo != null)
            {
                //check if user still authenticated
                if (await _authUserContext.IsAppleAuthenticated(token))
                {
                    // A null relogin result means the silent attempt threw, so the interactive
                    // Apple login below runs instead.
                    var relogin = await ForceRelogin(AuthenticationState.Apple, token);
                    if (relogin != null)
                    {
                        return relogin;
                    }
                }

                return await LoginWithAsync(CredentialType.Apple, false, false, token);
            }
            
            if (_userSettings.GoogleUserInfo != null)
            {
                return await LoginWithAsync(CredentialType.Google, false, false, token);
            }

            if (_userSettings.AuthenticationGuid != null)
            {
                return await LoginWithAsync(CredentialType.Standalone, false, false, token);
            }
            
            return new ChooseCredentialsResult();
        }

        /// <summary>
        /// Tries a silent relogin by calling ReloginAsync on the user service, reusing
        /// LoginWithInternalAsync for error mapping and session setup. An invalid session has its
        /// token reset first. A valid one is left, so LoginWithInternalAsync resets it itself and
        /// sends SessionRestoreEvent on success. Any exception, including a ban, yields null, while
        /// results such as ClientOutOfDateResult or NeedReloginResult are returned as they are.
        /// </summary>
        private async Task<LoginFlowResult> ForceRelogin(AuthenticationState targetState, CancellationToken token)
        {
            if (!_sessionValidationController.IsSessionValid)
            {
                _contextProvider.ResetSessionToken();
            }
            
            try
            {
                Func<Task<AuthenticationState>> relogin = async () =>
                {
                    await _userService.ReloginAsync(token);
                    return targetState;
                };

                return await LoginWithInternalAsync(() => relogin(), token);
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Apple storage migration runs only on iOS, and the context also guards it so it happens
        /// once.
        /// </summary>
        public void MigrateAppleUserInfoStorageRecords()
        {
            if (_deviceInfo.PlatformType == PlatformType.IOS)
            {
                _authUserContext.MigrateAppleUserInfoStorageRecords();
            }
        }
    }
}
