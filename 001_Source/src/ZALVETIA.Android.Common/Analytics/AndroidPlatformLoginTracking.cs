/*
 * Writes one login-tracking event to the event stream per call. The event is filled from the
 * sign-in arguments, the stored account id, the device info and the attribution service's id, and
 * nothing is kept between calls.
 */
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.AppsFlyer;
using Slots.Common.Authentication.Flow;
using Slots.Common.DeviceInfo;

namespace ZALVETIA.Android.Common.Analytics
{
    /// <summary>
    /// Tracks a sign-in on Android (login_tracking_android): how the player signed in and as which user-service
    /// account, the link the game was opened from (if any), and the device's ids.
    /// </summary>
    public class AndroidPlatformLoginTracking : IPlatformLoginTracking
    {
        private readonly IEventStream _eventStream;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly UserSettings _userSettings;
        private readonly IAppsFlyerService _appsFlyerService;

        /// <summary>
        /// All four dependencies are stored and read again on each call, so a value that changes
        /// later, such as the account id, is picked up.
        /// </summary>
        public AndroidPlatformLoginTracking(IEventStream eventStream, ILantavexDeviceInfo deviceInfo, UserSettings userSettings, IAppsFlyerService appsFlyerService)
        {
            _eventStream = eventStream;
            _deviceInfo = deviceInfo;
            _userSettings = userSettings;
            _appsFlyerService = appsFlyerService;
        }

        public void LoginTracking(AuthenticationState state, string funnelId, string linkType, string url)
        {
            // The url and the account, carrier and id values become empty strings when null, but
            // funnelId and linkType pass through as given. The state goes in as its enum name, and
            // the remaining slots get empty strings and 0.
            _eventStream.Write(EsEvents.LoginTrackingAndroid(
                funnelId,
                linkType,
                url ?? string.Empty,
                state.ToString(),
                _userSettings.SaAccountId ?? string.Empty,
                _deviceInfo.Carrier ?? string.Empty,
                string.Empty,
                _appsFlyerService.AppsFlyerId ?? string.Empty,
                _deviceInfo.DeviceUniqueIdentifier ?? string.Empty,
                _deviceInfo.Gaid ?? string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                0));
        }
    }
}
