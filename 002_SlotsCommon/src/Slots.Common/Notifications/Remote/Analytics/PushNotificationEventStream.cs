/*
 * Sends push device tokens to analytics by wrapping each token in a PushToken event and writing it
 * to the injected event stream, one write per call.
 */
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Notifications.Remote.Analytics
{
  public class PushNotificationEventStream : IPushNotificationAnalytics
  {
    private readonly IEventStream _eventStream;

    public PushNotificationEventStream(IEventStream eventStream)
    {
      this._eventStream = eventStream;
    }

    public void SendDeviceToken(string deviceToken)
    {
      this._eventStream.Write(EsEvents.PushToken(deviceToken));
    }
  }
}
