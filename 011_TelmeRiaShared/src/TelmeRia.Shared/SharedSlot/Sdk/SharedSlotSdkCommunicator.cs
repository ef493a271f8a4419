using System.Collections.Concurrent;
using Slots.Common;

namespace TelmeRia.Shared.SharedSlot.Sdk
{
    /// <summary>
    /// Talks to the shared slots' native SDK. The SDK calls back through one native handler (EventHandler), with
    /// the container, topic and event of each event a container raises; the handlers subscribed here for them get
    /// the event's JSON (a handler subscribed once is dropped after its first event).
    /// </summary>
    public class SharedSlotSdkCommunicator
    {
        private static readonly ConcurrentDictionary<(string ContainerId, string Topic, string Event), (SharedSlotEventHandler Handler, bool Once)> Handlers =
            new ConcurrentDictionary<(string, string, string), (SharedSlotEventHandler, bool)>();

        public static readonly NativeEventHandler EventHandler = OnNativeEvent;

        private readonly IShareableNativeSdk _nativeSdk;

        public SharedSlotSdkCommunicator(IShareableNativeSdk nativeSdk)
        {
            _nativeSdk = nativeSdk;
        }

        public void SubscribeToEvent(string containerId, string topic, string @event, SharedSlotEventHandler handler, bool once)
        {
            Handlers[(containerId, topic, @event)] = (handler, once);
            _nativeSdk.SubscribeToEvent(containerId, topic, @event, handler, once);
        }

        public void SubscribeToEventAsync(string containerId, string topic, string @event, SharedSlotEventHandler handler, bool once)
        {
            Handlers[(containerId, topic, @event)] = (handler, once);
            _nativeSdk.SubscribeToEventAsync(containerId, topic, @event, handler, once);
        }

        public void SubscribeToCustomEvent(string containerId, string topic, string @event, SharedSlotEventHandler handler, string customPayload)
        {
            Handlers[(containerId, topic, @event)] = (handler, false);
            _nativeSdk.SubscribeToCustomEvent(containerId, topic, @event, handler, customPayload);
        }

        private static void OnNativeEvent(string containerId, string topic, string @event, string jsonString)
        {
            if (!Handlers.TryGetValue((containerId, topic, @event), out var subscription))
                return;

            if (subscription.Once)
                Handlers.TryRemove((containerId, topic, @event), out _);

            subscription.Handler?.Invoke(jsonString);
        }
    }
}
