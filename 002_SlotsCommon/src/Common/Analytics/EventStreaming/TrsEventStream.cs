/*
 * Writes GDPR popup open, close and error events to the injected event stream, one event per call,
 * keeping no state between calls.
 */
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class TrsEventStream : ITrsEventStream
    {
        private readonly IEventStream _eventStream;

        public TrsEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void GdprPopupOpen()
        {
            _eventStream.Write(EsEvents.GdprPopupOpen());
        }

        public void GdprPopupClosed()
        {
            _eventStream.Write(EsEvents.GdprPopupClosed());
        }

        /// <summary>
        /// Passes both strings unchanged to EsEvents.GdprPopupError.
        /// </summary>
        public void GdrpPopupError(string errorDescription, string additionalData)
        {
            _eventStream.Write(EsEvents.GdprPopupError(errorDescription, additionalData));
        }
    }
}
