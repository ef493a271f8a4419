/*
 * Holds the outcome of collecting an inbox item: a result type and a decimal amount. CouponType is
 * assigned separately, after construction.
 */
using Slots.Common.Lobby.Model.Gifts;

namespace Slots.Common.Entities.Inbox
{
    public class InboxItemCollectionResult
    {
        public CouponType CouponType { get; set; }
        public InboxItemCollectionResultType ResultType { get; set; }
        public decimal Amount { get; set; }

        public InboxItemCollectionResult(InboxItemCollectionResultType resultType, decimal amount)
        {
            ResultType = resultType;
            Amount = amount;
        }
    }
}
