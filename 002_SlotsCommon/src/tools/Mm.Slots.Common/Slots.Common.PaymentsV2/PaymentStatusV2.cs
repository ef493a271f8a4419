/*
 * Payment statuses numbered 0 to 5 in declared order, with None first and Completed last.
 */
namespace Slots.Common.PaymentsV2
{
    public enum PaymentStatusV2
    {
        None,
        Created,
        UserCanceled,
        Purchased,
        Confirmed,
        Completed
    }
}
