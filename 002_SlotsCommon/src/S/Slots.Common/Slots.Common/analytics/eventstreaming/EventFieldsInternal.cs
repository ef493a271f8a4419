/*
 * Defines string constants for event-streaming field keys, each a lowercase snake_case name.
 * Because they are const, each value is copied into calling assemblies at compile time, so a
 * changed value only reaches callers once they are rebuilt.
 */
using System;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// Holds only constants and no instance state, so code reads the keys through the type name;
    /// for example, EventFieldsInternal.UserId yields "user_id".
    /// </summary>
    public class EventFieldsInternal
    {
        public const string UserId = "user_id";

        public const string ClientRuntimeGuid = "client_runtime_guid";

        public const string ClientTimestamp = "client_timestamp";

        public const string ClientType = "client_type";

        public const string SessionId = "session_id";

        public const string UserSnId = "user_sn_id";

        public const string UserBalance = "user_balance";

        public const string UserLevel = "user_level";

        public const string UserXp = "user_xp";

        public const string UserTier = "user_tier";

        public const string LoginMode = "login_mode";

        public const string AppVersion = "app_version";

        public const string OsName = "os_name";

        public const string OsVersion = "os_version";

        public const string DeviceName = "device_name";

        public const string ClientUid = "client_uid";

        public const string PlatformType = "platform_type";

        public const string Type = "type";

        public const string Value = "value";

        public const string AdditionalData = "additional_data";

        public const string PopupType = "popup_type";

        /// <summary>
        /// This key matches the time_elapsed_ms public field that every event in WebSprint.cs
        /// declares, so renaming one without the other leaves the two spellings apart.
        /// </summary>
        public const string TimeElapsedMs = "time_elapsed_ms";

        public const string UnixTime = "unix_time";

        public const string ErrorId = "error_id";

        public const string ErrorDescription = "error_description";

        public const string RequestEndpoint = "request_endpoint";

        public const string Silent = "silent";

        public const string ConfigType = "config_type";

        public const string ConfigSource = "config_source";

        /// <summary>
        /// This key is separate from the plain funnel_id field of the startup events, because it
        /// carries the tran_ prefix.
        /// </summary>
        public const string TranFunnelId = "tran_funnel_id";

        public const string ProductType = "product_type";

        public const string ProductName = "product_name";

        public const string TransactionId = "transaction_id";

        public const string ProductCost = "product_cost";

        public const string Status = "status";

        public const string Error = "error";

        public const string PurchaseData = "purchase_data";

        public const string AmazonUserId = "amazon_user_id";

        public const string IsNps = "is_nps";

        public const string TransactionTicket = "transaction_ticket";
    }
}
