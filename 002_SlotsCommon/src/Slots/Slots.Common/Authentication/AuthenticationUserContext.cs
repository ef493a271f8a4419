/*
 * Obtains a user's credentials from each sign-in provider (social network, OneConnect, Apple,
 * Google) and, unless told otherwise, keeps the result in UserSettings so later launches can log
 * in again without prompting. Every Get...UserInfo method follows the same shape. It refuses to
 * run when the network monitor reports no connection, then calls the provider. On failure it
 * clears the stored credential and throws an AuthenticationFlowException or a more specific type;
 * on success it stores and returns the info. Passing updateGlobal false leaves UserSettings
 * untouched on both success and failure. The facade calls these methods and sends the returned
 * tokens to the user service.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using OneConnect;
using OneConnect.Exceptions;
using Core.Network;
using Slots.Common.Authentication.Model;
using Slots.Common.Authentication.OneConnect;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Exceptions;

namespace Slots.Common.Authentication.Flow
{
    public class AuthenticationUserContext
    {
        private readonly UserSettings _userSettings;
        private IOneConnect _oneConnect;
        private readonly Func<IOneConnect> _oneConnectFunc;
        private readonly ISocialService _socialService;
        private readonly INetworkStatusMonitor _networkStatusMonitor;
        private readonly SocialServicePreAuthenticator _preAuthenticator;
        private readonly IAppleAuthContext _appleAuthContext;
        private readonly IGoogleAuthContext _googleAuthContext;

        private static readonly Logger Log = LogManager.Default.GetLogger("AuthenticationUserContext");

        /// <summary>
        /// Creates the OneConnect client from the factory on first use and reuses it afterwards, so
        /// the factory is not invoked unless a OneConnect call is made.
        /// </summary>
        private IOneConnect OneConnect => _oneConnect ?? (_oneConnect = _oneConnectFunc());

        public OneConnectUserInfo OneConnectUserInfoForMerge { get; set; }

        public SocialNetworkUserInfo SocialNetworkUserInfoForMerge { get; set; }

        public AppleUserInfo AppleUserInfoForMerge { get; set; }

        public GoogleUserInfo GoogleUserInfoForMerge { get; set; }

        public ApiSessionInfo SessionInfoForMerge { get; set; }

        public AuthenticationUserContext(UserSettings userSettings, Func<IOneConnect> oneConnectFunc, ISocialService socialService,
            INetworkStatusMonitor networkStatusMonitor, SocialServicePreAuthenticator preAuthenticator,
            IAppleAuthContext appleAuthContext, IGoogleAuthContext googleAuthContext)
        {
            _userSettings = userSettings;
            _oneConnectFunc = oneConnectFunc;
            _socialService = socialService;
            _networkStatusMonitor = networkStatusMonitor;
            _preAuthenticator = preAuthenticator;
            _appleAuthContext = appleAuthContext;
            _googleAuthContext = googleAuthContext;
        }

        /// <summary>
        /// Raised after a social sign-in attempt: with null when a first-time sign-in succeeds, and
        /// with the exception when any attempt fails. A successful sign-in that reuses stored info
        /// does not raise it.
        /// </summary>
        public event Action<SocialNetworkException> FirstLoginToSocialEvent;

        public async Task<SocialNetworkUserInfo> GetSocialNetworkUserInfo(bool updateGlobal = true)
        {
            if (!_networkStatusMonitor.Status.IsConnected)
            {
                throw new NoInternetException("");
            }

            SocialNetworkUserInfo socialUserInfo;
            try
            {
                // No stored social info means the user has not signed in here before, so the
                // interactive flow runs and listeners are told of a first successful login.
                if (_userSettings.SocialNetworkUserInfo == null)
                {
                    socialUserInfo = await _socialService.AuthenticateAsync(false);
                    FirstLoginToSocialEvent?.Invoke(null);
                }
                else
                {
                    // With stored info, a silent pre-authenticated result is tried first; only a
                    // null result falls back to the interactive flow.
                    socialUserInfo = await _preAuthenticator.GetPreAuthenticatedUserInfo() ?? await _socialService.AuthenticateAsync(false);
                }
            }
            catch (SocialNetworkNoInternetException exception)
            {
                // A lost connection keeps the stored social info and rethrows the original
                // exception, so a retry once online can still reuse it.
                FirstLoginToSocialEvent?.Invoke(exception);
                throw;
            }
            catch (SocialNetworkException exception)
            {
                // Any other social failure drops the stored info, so PreLoginFlowAsync will no
                // longer pick this provider.
                if (updateGlobal)
                {
                    _userSettings.SocialNetworkUserInfo = null;
                }

                Log.Error("Facebook auth error", exception);
                FirstLoginToSocialEvent?.Invoke(exception);
                
                throw new AuthenticationFlowException(exception);
            }

            if (updateGlobal)
            {
                _userSettings.SocialNetworkUserInfo = socialUserInfo;
            }

            return socialUserInfo;
        }

        public async Task<OneConnectUserInfo> GetOneConnectUserInfo(bool updateGlobal = true)
        {
            if (!_networkStatusMonitor.Status.IsConnected)
            {
                throw new NoInternetException("");
            }

            OneConnectUserInfo oneConnectUserInfo;
            try
            {
                Log.Info("Before one connect authenticate");
                var oneConnectId = await OneConnect.Authenticate();
                Log.Info("After one connect authenticate");
                oneConnectUserInfo = new OneConnectUserInfo(oneConnectId.Token);
            }
            catch (OneConnectUserCanceledException exception)
            {
                // Cancellation gets its own exception type so callers can tell a user abort from
                // an error; both paths still clear the stored token.
                if (updateGlobal)
                {
                    _userSettings.OneConnectUserInfo = null;
                }

                Log.Error("One connect auth error", exception);
                throw new AuthenticationFlowUserCanceledException(exception);
            }
            catch (Exception exception)
            {
                if (updateGlobal)
                {
                    _userSettings.OneConnectUserInfo = null;
                }

                Log.Error("One connect auth error", exception);
                throw new AuthenticationFlowException(exception);
            }

            if (updateGlobal)
            {
                _userSettings.OneConnectUserInfo = oneConnectUserInfo;
            }

            return oneConnectUserInfo;
        }

        public async Task<AppleUserInfo> GetAppleUserInfo(bool updateGlobal = true, CancellationToken token = new CancellationToken())
        {
            if (!_networkStatusMonitor.Status.IsConnected)
            {
                throw new NoInternetException("");
            }

            AppleUserInfo authInfo;
            try
            {
                authInfo = await _appleAuthContext.AuthenticateAsync(token);
            }
            catch (AuthenticationFlowException exception)
            {
                // An AuthenticationFlowException from the provider is rethrown unchanged rather
                // than wrapped a second time; anything else is wrapped below.
                if (updateGlobal)
                {
                    _userSettings.AppleUserInfo = null;
                }

                Log.Error("OApple sign in auth error", exception);
                throw;
            }
            catch (Exception exception)
            {
                if (updateGlobal)
                {
                    _userSettings.AppleUserInfo = null;
                }

                Log.Error("OApple sign in auth error", exception);
                throw new AuthenticationFlowException(exception);
            }

            if (updateGlobal)
            {
                _userSettings.AppleUserInfo = authInfo;
            }

            return authInfo;
        }

        public async Task<GoogleUserInfo> GetGoogleUserInfo(bool updateGlobal = true, CancellationToken token = new CancellationToken())
        {
            if (!_networkStatusMonitor.Status.IsConnected)
            {
                throw new NoInternetException("");
            }

            GoogleUserInfo authInfo;
            try
            {
                authInfo = await _googleAuthContext.AuthenticateAsync(token);
            }
            catch (AuthenticationFlowException exception)
            {
                // Same handling as Apple: flow exceptions pass through, other errors are wrapped,
                // and the stored Google info is cleared in both cases.
                if (updateGlobal)
                {
                    _userSettings.GoogleUserInfo = null;
                }

                Log.Error("Google sign in auth error", exception);
                throw;
            }
            catch (Exception exception)
            {
                if (updateGlobal)
                {
                    _userSettings.GoogleUserInfo = null;
                }

                Log.Error("Google sign in auth error", exception);
                throw new AuthenticationFlowException(exception);
            }

            if (updateGlobal)
            {
                _userSettings.GoogleUserInfo = authInfo;
            }

            return authInfo;
        }

        /// <summary>
        /// Asks the Apple context whether the user is still signed in; the facade uses this to try
        /// a silent relogin before prompting.
        /// </summary>
        public Task<bool> IsAppleAuthenticated(CancellationToken token) =>
            _appleAuthContext.IsAuthenticated(token);

        /// <summary>
        /// Runs the Apple storage migration at most once per stored settings. The flag is set only
        /// after the migration call returns, so if it throws, the next call tries again.
        /// </summary>
        public void MigrateAppleUserInfoStorageRecords()
        {
            if (_userSettings.MigratedAppleUserInfoRecords)
            {
                return;
            }
            
            _appleAuthContext.MigrateUserInfoStorageRecords();
            _userSettings.MigratedAppleUserInfoRecords = true;
        }
    }
}
