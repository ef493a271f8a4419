/*
 * Payload holding the length of a subscription in seconds.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class SubscriptionSkuData
    {
        public long SubscriptionDurationSeconds { get; set; }
    }
}
