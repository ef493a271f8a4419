/*
 * Numeric result codes; Ok and UserCanceled alias OK and UserCancelled.
 */
namespace Pras
{
    public enum ResponseCode
    {
        OK = 0,
        Ok = OK,
        UserCancelled = 1,
        UserCanceled = UserCancelled,
        BillingUnavailable = 3,
        ItemUnavailable = 4,
        DeveloperError = 5,
        Error = 6,
        ItemAlreadyOwned = 7,
        ItemNotOwned = 8,
        VersionNotSupported = 9,
        AppVersionNotSupported = 10,
        InvalidPinFormat = 11,
        PinExists = 12,
        NoPin = 13,
        NoPaymentMethods = 14,
        AmbiguousCustomers = 15,
        PinAuthorizationRequired = 16,
        InvalidPin = 17,
        Timeout = 18,
        InvalidEmail = 19,
        MaintenanceMode = 20,
        ServiceUnavailable = 21,
        UserBlocked = 22,
        /// <summary>
        /// The numbering skips 23, as it skips 2 after UserCancelled. A raw int of 2 or 23 still
        /// casts to this enum without error but matches no named member.
        /// </summary>
        PendingTransaction = 24,
        WidgetLoadingError = 25,
        WebViewError = 26
    }
}
