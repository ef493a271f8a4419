/*
 * Reasons a payment can fail, with None first at 0; values are implicit, so inserting a member
 * renumbers every later one.
 */
namespace Slots.Common.Payments
{
    public enum PaymentError
    {
        None,
        CurrencyInfoIsNull,
        CurrencyInfoProductNameMissing,
        CreateTransactionError,
        InvalidTransactionId,
        GetTransactionStatusError, 
        InvalidTransactionState,
        InvalidTransactionProduct,
        PrevPurchaseNotConsumed,
        ConfirmFailed,
        ConfirmFailedWithException,
        PurchaseFailedWithException,
        GooglePlayStoreOutdated,
        GooglePlayStoreError,
        AppStoreError,
        AppStoreUnknownError,
        AmazonStoreError,
        W10StoreError
    }
}
