/*
 * Reports coupon gift failures, when collecting or sending, as application-error events. Each
 * method uses its ApplicationErrorsEventType member name as the error id and the caller's text as
 * the description.
 */
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class CouponsErrorsEventStream : ApplicationErrorsEventStreamBase, ICouponsErrorsEventStream
    {
        public CouponsErrorsEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void CollectGiftFailed(string error)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.CollectGiftFailed.ToString(), error);
        }

        public void GiftSendFailed(string error)
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.GiftSendFailed.ToString(), error);
        }
    }
}
