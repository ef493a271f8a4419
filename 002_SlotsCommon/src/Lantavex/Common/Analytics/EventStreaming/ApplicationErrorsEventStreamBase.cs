/*
 * Shared base for error trackers. Derived classes call ApplicationErrorsTracking, which stamps
 * each event with the stream's elapsed time and the current Unix time string before writing it.
 */
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class ApplicationErrorsEventStreamBase
    {
        private readonly IEventStream _eventStream;

        protected ApplicationErrorsEventStreamBase(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        protected void ApplicationErrorsTracking(string errorId, string errorDescription = null, object additionalData = null)
        {
            // The fifth argument is always null here, and additionalData is converted with
            // ToString only when it is non-null.
            _eventStream.Write(EsEvents.ApplicationErrors(_eventStream.ElapsedTime, EventStreamController.UnixTimeNowString, errorId, errorDescription, null, additionalData?.ToString()));
        }
    }
}
