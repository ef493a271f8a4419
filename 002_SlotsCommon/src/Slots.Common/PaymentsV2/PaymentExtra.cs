/*
 * Extra payment data kept with a purchase: server transaction id and state, retry timestamps and
 * the funnel id, plus helpers that build validation fields and a log line.
 */
using Slots.Common.Payments;

namespace Slots.Common.PaymentsV2
{
    public class PaymentExtra
    {
        public ProductType ProductType;
        public string TransactionId;
        public string ClientToken;
        public string TransactionStatus;
        public string OfferId;
        public string GameId;
        public string UserId;
        public long TransactionNotFoundTimestamp;
        public long TransactionNeedRetryTimestamp;
        public NPS.TransactionStatusResponseNps TransactionStatusResponse;
        public ulong? TranFunnelId;

        public System.Collections.Generic.IDictionary<string, string> GetValidationValues()
        {
            var validationValues = new System.Collections.Generic.Dictionary<string, string>();
            // Only the transactionTicket key is produced, and only when TransactionId is set;
            // otherwise the dictionary is empty.
            if (!string.IsNullOrEmpty(TransactionId))
            {
                validationValues["transactionTicket"] = TransactionId;
            }
            return validationValues;
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("PaymentType: {0}, TransactionId: {1}, UserId: {2}", ProductType, TransactionId, UserId);
            // Status is appended only when present, e.g. "PaymentType: X, TransactionId: 7,
            // UserId: u" gains ", TransactionStatus: "ok"".
            if (!string.IsNullOrEmpty(TransactionStatus))
            {
                sb.AppendFormat(", TransactionStatus: \"{0}\"", TransactionStatus);
            }
            return sb.ToString();
        }
    }
}
