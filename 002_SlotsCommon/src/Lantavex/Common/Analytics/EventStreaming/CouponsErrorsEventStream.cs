using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.Coupons.Analytics;
using Slots.Common.Gifts.Analytics;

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
