/*
 * Outcomes of collecting an inbox item; Success is 0, so an unset result reads as Success.
 */
namespace Slots.Common.Entities.Inbox
{
    public enum InboxItemCollectionResultType
    {
        Success,
        AlreadyCollected,
        CouldNotBeCollected,
        CouponExpiredRemoved,
        UnknownCoupon,
        MaxCountExeeded,
        CouponCouldNotBeCollectedToday
    }
}
