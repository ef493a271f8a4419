/*
 * Writes notification tracking events for local, push and deeplink sources to the event stream,
 * but only once the game session has a non-empty session id. Each tracking method wraps its write
 * in an action. If no session exists yet, the action is subscribed to a historical event source
 * instead of running. When the aggregator delivers an authentication session change with a
 * non-empty id, those deferred actions are raised and then cleared. The constructor registers this
 * object as a listener, so Dispose is needed to detach it.
 */
using System;
using Monosyne.Ext;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Core.Events;
using Slots.Common.Authentication;

namespace Slots.Common.Notifications.Analytics
{
    public class NotificationsEventStreamController : IListener<AuthenticationSessionChangedEvent>, IDisposable
    {
        private readonly IEventStream _eventStream;
        private readonly IGameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds send actions deferred until a session id appears; they are cleared after being
        /// raised.
        /// </summary>
        private readonly HistoricalEventSource _sessionChangedEventSource = new HistoricalEventSource();

        public NotificationsEventStreamController(IEventStream eventStream, IEventAggregator eventAggregator, IGameSession gameSession)
        {
            _eventStream = eventStream;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _eventAggregator.AddListener(this);

        }

        public void LocalNotificationTracking(string value, string additionalData)
        {
            // A null or empty value is dropped here, neither sent nor deferred; push and deeplink
            // tracking have no such check.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            
            SendEventWhenSessionExist(() =>
                _eventStream.Write(EsEventsInternal.NotificationTracking(
                    "local", 
                    value,
                    "",
                    additionalData)));
        }

        public void PushNotificationTracking(string campaignName, string additionalData)
        {
            SendEventWhenSessionExist(() =>
                _eventStream.Write(EsEventsInternal.NotificationTracking(
                    "push", 
                    "",
                    campaignName,
                    additionalData)));
        }


        public void DeeplinkNotificationTracking(string url, string campaignName)
        {
            SendEventWhenSessionExist(() =>
                _eventStream.Write(EsEventsInternal.NotificationTracking(
                    "deeplink", 
                    url,
                    campaignName,
                    "")));
        }

        private void SendEventWhenSessionExist(Action sendAction)
        {
            // Both a missing SessionInfo and an empty sessionId count as no session.
            if (_gameSession.SessionInfo != null && !_gameSession.SessionInfo.sessionId.IsNullOrEmpty())
            {
                sendAction.Invoke();
            }
            else
            {
                _sessionChangedEventSource.Subscribe(sendAction);
            }

        }

        public void Handle(AuthenticationSessionChangedEvent message)
        {
            // A session change without an id leaves the deferred sends waiting for a later change.
            if (message.SessionInfo.sessionId.IsNullOrEmpty())
                return;

            // Raise the deferred sends, then clear them so a later session change does not repeat
            // them.
            _sessionChangedEventSource.Raise();
            _sessionChangedEventSource.Clear();
        }
        
        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            _sessionChangedEventSource.Dispose();
        }
    }
}
