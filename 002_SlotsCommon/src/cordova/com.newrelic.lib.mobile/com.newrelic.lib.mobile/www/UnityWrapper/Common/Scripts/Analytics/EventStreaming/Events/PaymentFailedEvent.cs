/*
 * Builds a payment_failed event from eleven values describing a failed purchase, including product
 * details, status, error information and purchase data. The event name is handed to ESEventBase.
 * Each argument is stored in its own public string field after Convert.ToString with the invariant
 * culture. A null argument leaves its field null, so the event can carry partially known failure
 * details.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class PaymentFailedEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string product_type;
        public string product_name;
        public string transaction_id;
        public string product_cost;
        public string status;
        public string error;
        public string error_description;
        public string purchase_data;
        public string amazon_user_id;
        public string is_nps;

        public PaymentFailedEvent(object tranFunnelId, object productType, object productName, object transactionId, object productCost, object status, object error, object errorDescription, object purchaseData, object amazonUserId, object isNps)
            : base("payment_failed")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.product_type = (productType == null ? null : Convert.ToString(productType, CultureInfo.InvariantCulture));
            this.product_name = (productName == null ? null : Convert.ToString(productName, CultureInfo.InvariantCulture));
            this.transaction_id = (transactionId == null ? null : Convert.ToString(transactionId, CultureInfo.InvariantCulture));
            // For example, a decimal cost of 4.99 becomes "4.99" under the invariant culture,
            // where a culture with a comma separator would give "4,99".
            this.product_cost = (productCost == null ? null : Convert.ToString(productCost, CultureInfo.InvariantCulture));
            // The this. prefix separates the field from the status parameter of the same name. The
            // same holds for error on the next line.
            this.status = (status == null ? null : Convert.ToString(status, CultureInfo.InvariantCulture));
            this.error = (error == null ? null : Convert.ToString(error, CultureInfo.InvariantCulture));
            this.error_description = (errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture));
            this.purchase_data = (purchaseData == null ? null : Convert.ToString(purchaseData, CultureInfo.InvariantCulture));
            this.amazon_user_id = (amazonUserId == null ? null : Convert.ToString(amazonUserId, CultureInfo.InvariantCulture));
            // A bool argument of true is stored as "True", because Boolean formatting ignores the
            // culture.
            this.is_nps = (isNps == null ? null : Convert.ToString(isNps, CultureInfo.InvariantCulture));
        }
    }
}
