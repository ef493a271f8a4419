/*
 * Holds the string keys under which response Bundles carry the response code, detail and item-id
 * lists, purchase data and signatures, a continuation token and app-update fields. It also has a
 * table that turns ResponseCode numbers into RESULT_ labels.
 */
using System.Collections.Generic;

namespace Pras
{
    public static class BundleKey
    {
        /// <summary>
        /// This is a static field rather than a const, like the InAppXxx and Update keys. So it
        /// cannot be used as a switch case label or an attribute argument.
        /// </summary>
        public static string Code = "RESPONSE_CODE";
        public const string SkuDetailsList = "DETAILS_LIST";
        public const string ItemIdList = "ITEM_ID_LIST";

        public static string InAppPurchaseData = "INAPP_PURCHASE_DATA";
        public static string InAppDataSignature = "INAPP_DATA_SIGNATURE";
        public static string InAppDataSignatureList = "INAPP_DATA_SIGNATURE_LIST";
        public static string InAppPurchaseItemList = "INAPP_PURCHASE_ITEM_LIST";
        public static string InAppPurchaseDataList = "INAPP_PURCHASE_DATA_LIST";
        public static string InAppContinuationToken = "INAPP_CONTINUATION_TOKEN";

        public static string UpdateAvailable = "UPDATE_AVAILABLE";
        public static string UpdateVersionName = "APP_UPDATE_VERSION_NAME";
        public static string UpdateVersionCode = "APP_UPDATE_VERSION_CODE";

        /// <summary>
        /// Keyed by the enum's integer value, so the aliases Ok and UserCanceled reach the same
        /// entries as OK and UserCancelled; listing an alias as well would throw a duplicate-key
        /// error during type initialization. Codes 2 and 23 have no entry, so the indexer throws
        /// KeyNotFoundException for them while TryGetValue returns false. Example: a Bundle code of
        /// 7 maps to RESULT_ITEM_ALREADY_OWNED.
        /// </summary>
        public static Dictionary<int, string> PurchaseUserFriendlyResponseResults = new Dictionary<int, string> {
            {(int)ResponseCode.OK, "RESULT_OK"},
            {(int)ResponseCode.UserCancelled, "RESULT_USER_CANCELED"},
            {(int)ResponseCode.BillingUnavailable, "RESULT_BILLING_UNAVAILABLE"},
            {(int)ResponseCode.ItemUnavailable, "RESULT_ITEM_UNAVAILABLE"},
            {(int)ResponseCode.DeveloperError, "RESULT_DEVELOPER_ERROR"},
            {(int)ResponseCode.Error, "RESULT_ERROR"},
            {(int)ResponseCode.ItemAlreadyOwned, "RESULT_ITEM_ALREADY_OWNED"},
            {(int)ResponseCode.ItemNotOwned, "RESULT_ITEM_NOT_OWNED"},
            {(int)ResponseCode.VersionNotSupported, "RESULT_VERSION_NOT_SUPPORTED"},
            {(int)ResponseCode.AppVersionNotSupported, "RESULT_APP_VERSION_NOT_SUPPORTED"},
            {(int)ResponseCode.InvalidPinFormat, "RESULT_INVALID_PIN_FORMAT"},
            {(int)ResponseCode.PinExists, "RESULT_PIN_EXISTS"},
            {(int)ResponseCode.NoPin, "RESULT_NO_PIN"},
            {(int)ResponseCode.NoPaymentMethods, "RESULT_NO_PAYMENT_METHODS"},
            {(int)ResponseCode.AmbiguousCustomers, "RESULT_AMBIGUOUS_CUSTOMERS"},
            {(int)ResponseCode.PinAuthorizationRequired, "RESULT_PIN_AUTHORIZATION_REQUIRED"},
            {(int)ResponseCode.InvalidPin, "RESULT_INVALID_PIN"},
            {(int)ResponseCode.Timeout, "RESULT_TIMEOUT"},
            {(int)ResponseCode.InvalidEmail, "RESULT_INVALID_EMAIL"},
            {(int)ResponseCode.MaintenanceMode, "RESULT_MAINTENANCE_MODE"},
            {(int)ResponseCode.ServiceUnavailable, "RESULT_SERVICE_UNAVAILABLE"},
            {(int)ResponseCode.UserBlocked, "RESULT_USER_BLOCKED"},
            {(int)ResponseCode.PendingTransaction, "RESULT_PENDING"},
            {(int)ResponseCode.WidgetLoadingError, "RESULT_WIDGET_LOADING_ERROR"},
            {(int)ResponseCode.WebViewError, "RESULT_WEBVIEW_ERROR"}
        };
    }
}
