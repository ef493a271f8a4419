/*
 * Immutable holder for collect figures: today's collected amount, the send and collect limits, and
 * a collect-all flag, all set once through the constructor and exposed as readonly fields.
 */
namespace Slots.Common.NetworkV2
{
    public class CollectData
    {
        public readonly long TodayCollected;
        public readonly long SendLimit;
        public readonly long CollectLimit;
        public readonly bool CollectAllAvailable;

        public CollectData(long todayCollected, long sendLimit, long collectLimit, bool collectAllAvailable)
        {
            TodayCollected = todayCollected;
            SendLimit = sendLimit;
            CollectLimit = collectLimit;
            CollectAllAvailable = collectAllAvailable;
        }
    }
}
