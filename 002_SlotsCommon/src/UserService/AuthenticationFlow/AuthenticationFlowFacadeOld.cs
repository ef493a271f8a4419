/*
 * Runs the old login and logout flows for three credential kinds: standalone, OneConnect and
 * social network. PreLoginFlowAsync first tries a silent login from credentials stored in
 * UserSettings, and otherwise lets the server's pre-login answer pick the path; LoginWithAsync
 * logs in with an explicitly chosen kind. Every success and every logout passes through
 * AuthenticationChanged, which copies the stored credentials into AuthenticationUserContext for a
 * later merge, clears stored credentials of other kinds and publishes the new state.
 * ClientOutOfDateException becomes a ClientOutOfDateResult, while API failures in the OneConnect
 * and social flows clear the stored credential and surface as AuthenticationFlowException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Nucleus.Logging;
using Slots.Common.API;
using Slots.Common.API.Model.UserService;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.Model;
using Slots.Common.Authentication.OneConnect;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using XLog;
using AuthenticationResultResponse = Slots.Common.API.Model.UserService.AuthenticationResultResponse;

namespace Slots.Common.Authentication.Flow
{

    public class AuthenticationFlowFacadeOld : IAuthenticationFlowFacade
    {
        private readonly API.UserService _authApi;
        private readonly UserSettings _userSettings;
        private readonly ISocialService _socialService;
        private readonly GameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        private readonly SessionManager _sessionManager;
        /// <summary>
        /// Holds the OneConnect client once it has been created; null until the OneConnect property
        /// is first read.
        /// </summary>
        private global::OneConnect.IOneConnect _oneConnect;

        /// <summary>
        /// Calls _oneConnectFunc on first read and caches the result, so building the facade does
        /// not create the client; here only LogoutAsync reads it.
        /// </summary>
        private global::OneConnect.IOneConnect OneConnect
        {
            get { return _oneConnect ?? (_oneConnect = _oneConnectFunc()); }
        }

        private readonly Func<global::OneConnect.IOneConnect> _oneConnectFunc;
        private readonly AuthenticationUserContext _authUserContext;
        private readonly IDeeplinkEventStream _deeplinkEventStream;
        private static readonly Logger Log = LogManager.Default.GetLogger("AuthenticationFlowFacadeOld");

        /// <summary>
        /// Set at the start of LoginWithAsync before the attempt, so it keeps the kind even when
        /// that login fails. PreLoginFlowAsync and silent logins do not change it.
        /// </summary>
        public CredentialType LastCredentialTryToLogin { get; private set; }

        public AuthenticationFlowFacadeOld(
            API.UserService userService,
            UserSettings userSettings,
            ISocialService socialService,
            GameSession gameSession,
            IEventAggregator eventAggregator,
            SessionManager sessionManager,
            Func<global::OneConnect.IOneConnect> oneConnectFunc,
            AuthenticationUserContext authUserContext,
            IDeeplinkEventStream deeplinkEventStream)
        {
            _authApi = userService;
            _userSettings = userSettings;
            _socialService = socialService;
            _gameSession = gameSession;
            _eventAggregator = eventAggregator;
            _sessionManager = sessionManager;
            _oneConnectFunc = oneConnectFunc;
            _authUserContext = authUserContext;
            _deeplinkEventStream = deeplinkEventStream;
        }

        /// <summary>
        /// The silent login runs outside the try, so its exceptions reach the caller; a non-null
        /// result from it ends the flow. Otherwise the server's loginMode decides: DirectLogin logs
        /// in standalone as a new user, StandaloneLoginScreen logs in standalone as a returning
        /// user, and NewLoginScreen returns a ChooseCredentialsResult without logging in. An
        /// unknown mode throws NotSupportedException, which is not caught here.
        /// </summary>
        public async Task<LoginFlowResult> PreLoginFlowAsync(CancellationToken token)
        {
            var loginFlowResult = await TrySilentLoginAsync();
            if (loginFlowResult != null)
            {
                return loginFlowResult;
            }

            try
            {
                Log.Info("Explicit login flow ...");
                var response = await _authApi.PreLoginAsync();
                switch (response.loginMode)
                {
                    case PreLoginFlow.DirectLogin:
                        var authResultDirect = new SuccessfulLoginResult(AuthenticationState.Standalone) { IsReturningUser = false };
                        authResultDirect.Response = await StandaloneLoginAsync();
                        return authResultDirect;    
                    
                    case PreLoginFlow.StandaloneLoginScreen:
                        var authResult = new SuccessfulLoginResult(AuthenticationState.Standalone) { IsReturningUser = true };
                        authResult.Response = await StandaloneLoginAsync();
                        return authResult;
                    
                    case PreLoginFlow.NewLoginScreen:
                        return new ChooseCredentialsResult(false);
                    
                    default:
                        throw new NotSupportedException($"Prelogin flow {response} is not supported");
                }
            }
            catch(ClientOutOfDateException ex)
            {
                // Reached from PreLoginAsync or from either standalone login in the switch; the
                // update flag is passed through to the result.
                return new ClientOutOfDateResult(ex.UpdateIsRequired);
            }
        }

        /// <summary>
        /// OneConnect wins when both OneConnect and social network info are stored. A null result
        /// means nothing is stored and tells PreLoginFlowAsync to ask the server instead.
        /// </summary>
        private async Task<LoginFlowResult> TrySilentLoginAsync()
        {
            if (_userSettings.OneConnectUserInfo != null)
            {
                return await OneConnectLoginAsync();
            }
            if (_userSettings.SocialNetworkUserInfo != null)
            {
                return await SocialNetworkLoginAsync();
            }
            return null;
        }

        /// <summary>
        /// Standalone logins here set no IsReturningUser value, unlike the pre-login ones. Only
        /// ClientOutOfDateException is turned into a result; AuthenticationFlowException from the
        /// other flows and NotSupportedException for an unknown kind propagate to the caller.
        /// </summary>
        public async Task<LoginFlowResult> LoginWithAsync(CredentialType credentialType, bool needMerge, bool forced, CancellationToken token)
        {
            try
            {
                LastCredentialTryToLogin = credentialType;

                switch(credentialType)
                {
                    case CredentialType.Standalone:
                        var result = new SuccessfulLoginResult(AuthenticationState.Standalone);
                        result.Response = await StandaloneLoginAsync();
                        return result;

                    case CredentialType.OneConnect:
                        return await OneConnectLoginAsync(needMerge);

                    case CredentialType.SocialNetwork:
                        return await SocialNetworkLoginAsync(needMerge);

                    default:
                        throw new NotSupportedException();
                }
            }
            catch(ClientOutOfDateException ex)
            {
                return new ClientOutOfDateResult(ex.UpdateIsRequired);
            }
        }

        public async Task LogoutAsync(CancellationToken token)
        {
            Log.Info("Logout");
            // AuthenticationChanged runs first, so the stored credentials are copied into the
            // merge context before they are cleared. The session is dropped before the social and
            // OneConnect logouts are awaited, so a failing external logout still leaves the app
            // logged out locally.
            AuthenticationChanged(AuthenticationState.NotAuthenticated);
            _sessionManager.Session = null;

            await _socialService.LogoutAsync();
            await OneConnect.Logout();
        }

        private async Task<LoginFlowResult> OneConnectLoginAsync(bool needMerge = false)
        {
            Log.Info("One connect login flow ...");
            // Declared outside the try so the catch blocks can attach it. It is non-null only when
            // a login request has already returned, for example when a later step threw.
            AuthenticationResultResponse authResponse = null;

            try
            {
                bool retryWithRenewedSnToken = false;
                OneConnectUserInfo oneConnectInfo;
                
                try
                {
                    oneConnectInfo = await _authUserContext.GetOneConnectUserInfo(requestTokenIfNotExist: true);
                    authResponse = await _authApi.LoginOneConnectAsync(oneConnectInfo, needMerge);
                }
                catch (ApiRequestException ex)
                {
                    Log.Warn("One connect login ... FAIL");

                    // Only error code -11 earns a retry: the stored OneConnect info is cleared and
                    // the info is fetched again with requestTokenIfNotExist: true. Any other API
                    // error is rethrown to the outer catch.
                    if(ex.ErrorCode == -11)
                    {
                        _userSettings.OneConnectUserInfo = null;
                        retryWithRenewedSnToken = true;
                    }
                    else
                    {
                        throw;
                    }
                }

                // The retry happens once; if it also throws ApiRequestException, the outer catch
                // handles it.
                if(retryWithRenewedSnToken)
                {
                    oneConnectInfo = await _authUserContext.GetOneConnectUserInfo(requestTokenIfNotExist: true);
                    authResponse = await _authApi.LoginOneConnectAsync(oneConnectInfo, needMerge);
                }

                // The state change and the welcome bonus follow the server response;
                // WelcomeBonusCoinsUpdate needs authResponse to be non-null.
                AuthenticationChanged(AuthenticationState.OneConnect);
                WelcomeBonusCoinsUpdate(authResponse);
                return new SuccessfulLoginResult(AuthenticationState.OneConnect) { Response = authResponse };
            }
            catch (ClientOutOfDateException ex)
            {
                return new ClientOutOfDateResult(ex.UpdateIsRequired) { Response = authResponse };
            }
            catch (AccountRestoredOnAnotherDeviceException)
            {
                // Counts as a success only when the login response had already arrived; otherwise
                // the exception goes to the caller.
                if(authResponse != null)
                {
                    return new SuccessfulLoginResult(AuthenticationState.OneConnect) { Response = authResponse };
                }
                else
                {
                    throw;
                }
            }
            catch (ApiRequestException ex)
            {
                // Catches rethrown errors other than -11 as well as failed retries, clears the
                // stored OneConnect info and wraps the error, so callers see
                // AuthenticationFlowException.
                Log.Error("One connect login FAIL", ex);
                _userSettings.OneConnectUserInfo = null;
                throw new AuthenticationFlowException(ex);
            }
        }

        /// <summary>
        /// Has the same shape as OneConnectLoginAsync but uses the social network user info: one
        /// retry on error -11, LogFBEvent called after each successful server login, and the stored
        /// social info cleared before other API errors are wrapped.
        /// </summary>
        private async Task<LoginFlowResult> SocialNetworkLoginAsync(bool needMerge = false)
        {
            Log.Info("Social network login flow ...");
            AuthenticationResultResponse authResponse = null;

            try
            {
                bool retryWithRenewedSnToken = false;
                SocialNetworkUserInfo accountInfo;
                
                try
                {
                    accountInfo = await _authUserContext.GetSocialNetworkUserInfo(requestTokenIfNotExist: true);
                    authResponse = await _authApi.LoginWithSocialNetworkAsync(accountInfo, needMerge);
                    // Logged only after LoginWithSocialNetworkAsync returns, so a failed request
                    // logs nothing.
                    _socialService.LogFBEvent("Login with FB");
                }
                catch (ApiRequestException ex)
                {
                    Log.Warn("Social network login ... FAIL");

                    if(ex.ErrorCode == -11)
                    {
                        _userSettings.SocialNetworkUserInfo = null;
                        retryWithRenewedSnToken = true;
                    }
                    else
                    {
                        throw;
                    }
                }

                if(retryWithRenewedSnToken)
                {
                    Log.Warn("Social network login ... Retrying with new SN token");

                    accountInfo = await _authUserContext.GetSocialNetworkUserInfo(requestTokenIfNotExist: true);
                    authResponse = await _authApi.LoginWithSocialNetworkAsync(accountInfo, needMerge);
                    _socialService.LogFBEvent("Login with FB");
                }

                AuthenticationChanged(AuthenticationState.SocialNetwork);
                WelcomeBonusCoinsUpdate(authResponse);
                return new SuccessfulLoginResult(AuthenticationState.SocialNetwork) { Response = authResponse };
            }
            catch (ClientOutOfDateException ex)
            {
                return new ClientOutOfDateResult(ex.UpdateIsRequired) { Response = authResponse };
            }
            catch (AccountRestoredOnAnotherDeviceException)
            {
                if(authResponse != null)
                {
                    return new SuccessfulLoginResult(AuthenticationState.SocialNetwork) { Response = authResponse };
                }
                else
                {
                    throw;
                }
            }
            catch (ApiRequestException ex)
            {
                Log.Error("Social network login FAIL", ex);
                _userSettings.SocialNetworkUserInfo = null;
                throw new AuthenticationFlowException(ex);
            }
        }

        /// <summary>
        /// For example, defaultBalance 1000 and welcomeBonusMultiplier 2 give 1000 * 3 = 3000, and
        /// a multiplier of 0 gives just the default balance. A null authResponse throws
        /// NullReferenceException.
        /// </summary>
        private void WelcomeBonusCoinsUpdate(AuthenticationResultResponse authResponse)
        {
            // auth response doesn't contain welcome bonus anymore, it is calculated on client side now 
            _gameSession.WelcomeBonus = authResponse.defaultBalance * (authResponse.welcomeBonusMultiplier + 1);
        }

        /// <summary>
        /// The account id is saved from sessionInfo.userDbId before AuthenticationChanged runs;
        /// MergeFlowFacadeOld checks SaAccountId to decide whether a merge lookup is needed. Errors
        /// are not caught here; callers map ClientOutOfDateException.
        /// </summary>
        private async Task<AuthenticationResultResponse> StandaloneLoginAsync()
        {
            var authResponse = await _authApi.LoginStandaloneAsync();
            _userSettings.SaAccountId = authResponse.sessionInfo.userDbId.ToString();

            WelcomeBonusCoinsUpdate(authResponse);
            AuthenticationChanged(AuthenticationState.Standalone);

            return authResponse;
        }

        /// <summary>
        /// The three stored credentials are copied into the merge fields before the switch clears
        /// any of them, so the merge flow can still reach the account used before this change.
        /// Apple info is cleared for every listed state, and NotAuthenticated and Standalone clear
        /// all three.
        /// </summary>
        private void AuthenticationChanged(AuthenticationState state)
        {
            _authUserContext.OneConnectUserInfoForMerge = _userSettings.OneConnectUserInfo;
            _authUserContext.SocialNetworkUserInfoForMerge = _userSettings.SocialNetworkUserInfo;
            _authUserContext.AppleUserInfoForMerge = _userSettings.AppleUserInfo;

            switch(state)
            { 
                case AuthenticationState.SocialNetwork:
                    _userSettings.OneConnectUserInfo = null;
                    _userSettings.AppleUserInfo = null;
                    break;
                case AuthenticationState.OneConnect:
                    _userSettings.SocialNetworkUserInfo = null;
                    _userSettings.AppleUserInfo = null;
                    break;
                case AuthenticationState.NotAuthenticated:
                case AuthenticationState.Standalone:
                    _userSettings.SocialNetworkUserInfo = null;
                    _userSettings.OneConnectUserInfo = null;
                    _userSettings.AppleUserInfo = null;
                    break;
            }

            // The value returned by SendMessageAsync is discarded, so this method does not wait
            // for handlers before deep-link tracking.
            _eventAggregator.SendMessageAsync(new AuthenticationStateChangedEvent(state));
            
            // A logout is not reported as a login to deep-link tracking.
            if (state != AuthenticationState.NotAuthenticated)
            {
                _deeplinkEventStream.LoginTracking(state);
            }
        }
    }
}
