/*
 * Reports that the app was opened from a deep link and ties that to the login that follows. Each
 * instance creates one GUID in its constructor and sends it with both the initial tracking event
 * and the login tracking call, so the two can be matched. InitialTracking has to run first to set
 * Url; LoginTracking reads Url and then clears it.
 */
using System;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.AppsFlyer;
using Slots.Common.Authentication.Flow;
using Slots.Common.DeviceInfo;
using Slots.Common.Notifications.Analytics;

namespace Slots.Common.Analytics.EventStreaming
{
    public class DeeplinkEventStream : IDeeplinkEventStream
    {
        private readonly IEventStream _eventStream;
        private readonly NotificationsEventStreamController _notificationsEventStreamController;
        private readonly IPlatformLoginTracking _platformLoginTracking;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly IAppsFlyerService _appsFlyerService;

        /// <summary>
        /// Generated once per instance and reused across every InitialTracking and LoginTracking
        /// call on it.
        /// </summary>
        private readonly string _guid;

        private const string StringLinkType = "deepLink";
        public string Url { get; private set; }
        public string LinkType => StringLinkType;

        public DeeplinkEventStream
        (
            IEventStream eventStream,
            NotificationsEventStreamController notificationsEventStreamController,
            IPlatformLoginTracking platformLoginTracking,
            ILantavexDeviceInfo deviceInfo,
            IAppsFlyerService appsFlyerService
        )
        {
            _eventStream = eventStream;
            _notificationsEventStreamController = notificationsEventStreamController;
            _platformLoginTracking = platformLoginTracking;
            _deviceInfo = deviceInfo;
            _appsFlyerService = appsFlyerService;
            _guid = Guid.NewGuid().ToString();
        }

        public void InitialTracking(string url, string cmp)
        {
            Url = url;

            _eventStream.Write(
                EsEvents.InitialTracking(
                    _guid,
                    StringLinkType,
                    Url,
                    _appsFlyerService.AppsFlyerId,
                    _deviceInfo.Gaid,
                    _deviceInfo.Idfa,
                    _deviceInfo.Idfv
                ));
            // The raw url and cmp are passed on to notification tracking after the event stream
            // write.
            _notificationsEventStreamController.DeeplinkNotificationTracking(url, cmp);
        }

        public void LoginTracking(AuthenticationState state)
        {
            _platformLoginTracking.LoginTracking(
                state,
                _guid,
                string.IsNullOrEmpty(Url) ? string.Empty : StringLinkType,
                Url);
            // Cleared so that a later login without a new InitialTracking reports no link.
            Url = null;
        }
    }
}
