/*
 * Writes events about the version update prompt, covering whether its impression succeeded and
 * whether the user completed the action.
 */
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming.UpdateVersion
{
    public class EventStreamUpdateVersionWriter : IEventStreamUpdateVersionWriter
    {
        private readonly IEventStream _eventStream;

        public EventStreamUpdateVersionWriter(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void PostImpressionEvent(bool isSuccess)
        {
            // The early return makes sure a success writes only the success event, never the fail
            // event as well.
            if (isSuccess)
            {
                _eventStream.Write(EsEvents.UpdateVersionImpressionSuccess());
                return;
            }
            
            _eventStream.Write(EsEvents.UpdateVersionImpressionFail());
        }

        public void PostUserActionEvent(bool isCompleted)
        {
            // The flag is sent as a number: 1 for completed and 0 otherwise.
            _eventStream.Write(EsEvents.UpdateVersionUserAction(isCompleted ? 1 : 0));
        }
    }
}
