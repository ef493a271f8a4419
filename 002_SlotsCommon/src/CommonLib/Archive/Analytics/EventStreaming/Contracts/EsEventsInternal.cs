/*
 * Static factories for analytics Events, each pairing a fixed event name with key/value fields
 * filled from the arguments in parameter order. Nothing is validated or converted: strings stay
 * strings, bool, int and long values are boxed, and null arguments become null fields. The payment
 * factories share most keys, so a consumer can read tran_funnel_id, the product fields and status
 * the same way across success and recovery events.
 */
using System.Collections.Generic;
using EventStream;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    // we try to keep names as close to redshift schema as we can to minimize mapping needed 
    // for correct etl processing

    public static class EsEventsInternal
    {
        private static readonly KeyValuePair<string, object>[] EmptyArray = new KeyValuePair<string, object>[0];

        /// <summary>
        /// Four string fields passed through unchanged; the free-text additional_data key also
        /// appears in MachineTracking and ErrorPopup.
        /// </summary>
        public static Event NotificationTracking(string type, string value, string campaignName, string additionalData)
        {
            return new Event(
                "notification_tracking",
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("value", value),
                new KeyValuePair<string, object>("campaign_name", campaignName),
                new KeyValuePair<string, object>("additional_data", additionalData));
        }

        /// <summary>
        /// Only two string fields, type and additional_data, both passed through unchanged; a null
        /// for either becomes a null field.
        /// </summary>
        public static Event MachineTracking(string type, string additionalData)
        {
            return new Event(
                "machine_tracking",
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("additional_data", additionalData));
        }

        /// <summary>
        /// time_elapsed_ms and unix_time arrive as strings and are sent as text, so any formatting
        /// must happen before this call; silent is the only non-string field and is boxed as a
        /// bool.
        /// </summary>
        public static Event ErrorPopup(string popupType, string timeElapsedMs, string unixTime, string errorId,
            string errorDescription, string requestEndpoint, string additionalData, bool silent)
        {
            return new Event(
                "error_popup",
                new KeyValuePair<string, object>("popup_type", popupType),
                new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                new KeyValuePair<string, object>("unix_time", unixTime),
                new KeyValuePair<string, object>("error_id", errorId),
                new KeyValuePair<string, object>("error_description", errorDescription),
                new KeyValuePair<string, object>("request_endpoint", requestEndpoint),
                new KeyValuePair<string, object>("additional_data", additionalData),
                new KeyValuePair<string, object>("silent", silent));
        }

        /// <summary>
        /// Both values are strings; the key config_source is the same text as the event name
        /// itself.
        /// </summary>
        public static Event ConfigSource(string configType, string configSource)
        {
            return new Event(
                "config_source",
                new KeyValuePair<string, object>("config_type", configType),
                new KeyValuePair<string, object>("config_source", configSource));
        }

        /// <summary>
        /// Eleven fields in parameter order; product_cost is a string while is_nps is a bool and
        /// payment_option_type an int, so the caller must format the cost.
        /// </summary>
        public static Event PaymentSuccess(string tranFunnelId, string productType, string productName, string transactionId,
            string productCost,
            string status, string error, string errorDescription, string purchaseData, bool isNps, int paymentOptionType)
        {
            // is_nps and payment_option_type come last, after purchase_data, matching the
            // parameter order.
            return new Event(
                "payment_success",
                new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                new KeyValuePair<string, object>("product_type", productType),
                new KeyValuePair<string, object>("product_name", productName),
                new KeyValuePair<string, object>("transaction_id", transactionId),
                new KeyValuePair<string, object>("product_cost", productCost),
                new KeyValuePair<string, object>("status", status),
                new KeyValuePair<string, object>("error", error),
                new KeyValuePair<string, object>("error_description", errorDescription),
                new KeyValuePair<string, object>("purchase_data", purchaseData),
                new KeyValuePair<string, object>("is_nps", isNps),
                new KeyValuePair<string, object>("payment_option_type", paymentOptionType));
        }

        /// <summary>
        /// Same keys as PaymentSuccess minus purchase_data and is_nps, with payment_option_type
        /// still an int.
        /// </summary>
        public static Event PaymentRecoveryOk(string tranFunnelId, string productType, string productName, string transactionId,
            string productCost, string status, string error, string errorDescription, int paymentOptionType)
        {
            return new Event(
                "payment_recovery_ok",
                new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                new KeyValuePair<string, object>("product_type", productType),
                new KeyValuePair<string, object>("product_name", productName),
                new KeyValuePair<string, object>("transaction_id", transactionId),
                new KeyValuePair<string, object>("product_cost", productCost),
                new KeyValuePair<string, object>("status", status),
                new KeyValuePair<string, object>("error", error),
                new KeyValuePair<string, object>("error_description", errorDescription),
                new KeyValuePair<string, object>("payment_option_type", paymentOptionType));
        }

        /// <summary>
        /// Field list identical to PaymentRecoveryOk; only the event name differs, so a key change
        /// in one leaves the two events with different shapes unless both are changed.
        /// </summary>
        public static Event PaymentRecoveryFail(string tranFunnelId, string productType, string productName, string transactionId,
            string productCost, string status, string error, string errorDescription, int paymentOptionType)
        {
            return new Event(
                "payment_recovery_fail",
                new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                new KeyValuePair<string, object>("product_type", productType),
                new KeyValuePair<string, object>("product_name", productName),
                new KeyValuePair<string, object>("transaction_id", transactionId),
                new KeyValuePair<string, object>("product_cost", productCost),
                new KeyValuePair<string, object>("status", status),
                new KeyValuePair<string, object>("error", error),
                new KeyValuePair<string, object>("error_description", errorDescription),
                new KeyValuePair<string, object>("payment_option_type", paymentOptionType));
        }

        /// <summary>
        /// transaction_ticket is a long boxed as a number, unlike the string identifiers in the
        /// payment events; is_nps is boxed as a bool.
        /// </summary>
        public static Event TransactionFailed(string tranFunnelId, long transactionTicket, bool isNps)
        {
            return new Event(
                "transaction_failed",
                new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                new KeyValuePair<string, object>("transaction_ticket", transactionTicket),
                new KeyValuePair<string, object>("is_nps", isNps));
        }

        public static Event MemoryLeakHardgate(string leakinfo)
        {
            // The key leakInfo is camelCase, differing from the lowercase parameter name and the
            // snake_case keys elsewhere in this class.
            return new Event(
                "memory_leak_hardgate",
                new KeyValuePair<string, object>("leakInfo", leakinfo));
        }
    }
}
