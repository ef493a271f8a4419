/*
 * Reports the two daily bonus failures as application error events, passing the enum member's name
 * as the event type and no description or additional data.
 */
using Slots.Common.Analytics.EventStreaming.Enums;

namespace Slots.Common.Analytics.EventStreaming
{
    public class DailyBonusErrorsEventStream : ApplicationErrorsEventStreamBase, IDailyBonusErrorsEventStream
    {
        public DailyBonusErrorsEventStream(IEventStream eventStream) : base(eventStream)
        {
        }

        public void DailyBonusCollectFailed()
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.DailyBonusCollectFailed.ToString(), null, null);
        }

        public void DailyBonusFriendsCalcFailed()
        {
            ApplicationErrorsTracking(ApplicationErrorsEventType.DailyBonusFriendsCalcFailed.ToString(), null, null);
        }
    }
}
