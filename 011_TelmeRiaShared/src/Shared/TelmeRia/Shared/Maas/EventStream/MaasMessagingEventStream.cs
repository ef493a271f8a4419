using System.Collections.Generic;
using Slots.Common.Analytics.EventStreaming;

namespace TelmeRia.Shared.Maas.EventStream
{
    /// <summary>Writes to the event stream how a Maas messaging service's info came: by messaging, by its fallback, or not at all.</summary>
    public class MaasMessagingEventStream : IMaasMessagingEventStream
    {
        private readonly IEventStream _eventStream;

        public MaasMessagingEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void MessagingFallBack(string service)
        {
            Write("maas_messaging_fallback", service);
        }

        public void MessagingSuccessfully(string service)
        {
            Write("maas_messaging_success", service);
        }

        public void MessagingFailed(string service)
        {
            Write("maas_messaging_failed", service);
        }

        private void Write(string name, string service)
        {
            _eventStream.Write(new global::EventStream.Event(name, new[] { new KeyValuePair<string, object>("service", service) }));
        }
    }
}
