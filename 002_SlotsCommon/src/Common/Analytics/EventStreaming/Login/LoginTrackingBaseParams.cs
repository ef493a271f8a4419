/*
 * Collects device, session and credential values into one object for tracking. The user agent,
 * carrier and AppsFlyer id are read from the injected services on each access, and nothing is
 * cached. The elapsed-time properties are recomputed against the current UTC clock every time they
 * are read. GetCredentialParams turns the authentication state into a credential type name and the
 * matching identifier stored in user settings.
 */
using Slots.Common.Authentication.Flow;
using Slots.Common.AppsFlyer;
using Slots.Common.Authentication.Model;
using Slots.Common.DeviceInfo;
using Slots.Common.Utils;
using Slots.Common.Utils.Http;
using System;

namespace Slots.Common.Analytics.EventStreaming
{
    public class LoginTrackingBaseParams
    {
        private readonly IUserAgentProvider _userAgentProvider;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly IAppsFlyerService _appsFlyerService;
        private readonly UserSettings _userSettings;
        private readonly IGameSession _gameSession;
        private readonly IPauseResumeController _pauseResumeController;
        /// <summary>
        /// Each of these three properties reads its service anew, so it reflects the current value
        /// rather than the value at construction.
        /// </summary>
        public string UserAgent => _userAgentProvider.UserAgent;
        public string Carrier => _deviceInfo.Carrier;
        public string AppFlyerId => _appsFlyerService.AppsFlyerId;

        /// <summary>
        /// DateTime.MinValue means no resume is recorded, and the property then returns -1.
        /// Otherwise it returns milliseconds since the resume, for example 2500 for a resume 2.5 s
        /// ago. Because the subtraction uses UtcNow, the stored time must be in UTC.
        /// </summary>
        public double ResumeElapsed => _pauseResumeController.LastTimeGameResumed != DateTime.MinValue ?
            (DateTime.UtcNow - _pauseResumeController.LastTimeGameResumed).TotalMilliseconds : -1;

        /// <summary>
        /// This uses the same rule for the last reload: -1 when the value is DateTime.MinValue,
        /// otherwise milliseconds since the reload.
        /// </summary>
        public double ReloadElapsed => _pauseResumeController.LastTimeGameReloaded != DateTime.MinValue ?
            (DateTime.UtcNow - _pauseResumeController.LastTimeGameReloaded).TotalMilliseconds : -1;

        public LoginTrackingBaseParams(IUserAgentProvider userAgentProvider, ILantavexDeviceInfo deviceInfo, IAppsFlyerService appsFlyerService,
            UserSettings userSettings, IGameSession gameSession, Slots.Common.Utils.IPauseResumeController pauseResumeController)
        {
            _userAgentProvider = userAgentProvider;
            _deviceInfo = deviceInfo;
            _appsFlyerService = appsFlyerService;
            _userSettings = userSettings;
            _gameSession = gameSession;
            _pauseResumeController = pauseResumeController;
        }

        /// <summary>
        /// Each known state pairs its CredentialType name with the identifier from settings. A
        /// missing user info object gives a null value instead of throwing. Any other state returns
        /// CredentialParams.Empty.
        /// </summary>
        public CredentialParams GetCredentialParams(AuthenticationState state)
        {
            switch (state)
            {
                // Standalone uses the authentication GUID, while the other cases read an Id or a
                // Token from their user info.
                case AuthenticationState.Standalone:
                    return new CredentialParams(CredentialType.Standalone.ToString(),
                        _userSettings.AuthenticationGuid);
                case AuthenticationState.SocialNetwork:
                    return new CredentialParams(CredentialType.SocialNetwork.ToString(),
                        _userSettings.SocialNetworkUserInfo?.Id);
                case AuthenticationState.OneConnect:
                    return new CredentialParams(CredentialType.OneConnect.ToString(),
                        _userSettings.OneConnectUserInfo?.Token);
                case AuthenticationState.Apple:
                    return new CredentialParams(CredentialType.Apple.ToString(),
                        _userSettings.AppleUserInfo?.Token);
                default:
                    return CredentialParams.Empty;
            }
        }
    }
}
