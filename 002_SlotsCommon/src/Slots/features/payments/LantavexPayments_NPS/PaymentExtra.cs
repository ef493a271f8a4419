/*
 * Per-payment state that travels with a purchase through transaction creation, verification and
 * completion: identifiers, the latest status string and full TransactionStatusEntity, purchase
 * details, and the two timestamps LantavexPaymentVerifier uses to decide when retries turn
 * Unrecoverable.
 */
using InAppPurchases.EPayments;
using Slots.Common.Payments;
using System.Text;

namespace Slots.Common.PaymentsV2.NPS
{
    public class PaymentExtra : IEPaymentsPurchaseExtra
    {
        public ProductType ProductType;
        public string TransactionId;
        public string AuthToken;
        public string ClientToken;
        public string TransactionStatus;
        public string OfferId;
        public string GameId;
        public string UserId;
        /// <summary>
        /// Both timestamps hold UTC DateTime ticks of the first matching result, and 0 means unset.
        /// </summary>
        public long TransactionNotFoundTimestamp;
        public long TransactionNeedRetryTimestamp;
        public TransactionStatusEntity TransactionStatusEntity;
        public bool RewardFailed;

        public string TranFunnelId;

        public int CurrencyId;
        public double Quantity;
        public int MachineId;
        public long SrPoints;

        #region IEPaymentsPurchaseExtra implementation

        public string AppTransactionId { get; set; }

        #endregion


        /// <summary>
        /// ProductType is printed under the label PaymentType, and TransactionStatus is added only
        /// when non-empty.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("PaymentType: {0}, TransactionId: {1}, UserId: {2}", ProductType, TransactionId, UserId);

            if (!string.IsNullOrEmpty(TransactionStatus))
                sb.AppendFormat(", TransactionStatus: \"{0}\"", TransactionStatus);

            return sb.ToString();
        }
    }
}
