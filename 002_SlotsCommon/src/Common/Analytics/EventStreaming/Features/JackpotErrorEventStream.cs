/*
 * Reports invalid jackpot update operations through the inherited error tracking, with the error
 * text as the description and null extra data.
 */
using Monosyne.Scene.V3.Errors;

namespace Slots.Common.Analytics.EventStreaming
{
    public class JackpotErrorEventStream : ApplicationErrorsEventStreamBase, IJackpotErrorEventStream
    {
        public JackpotErrorEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void JackpotUpdateInvalidOperation(string error)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.JackpotUpdateInvalidOperation.ToString(), error, null);
        }
    }
}
