/*
 * Holds the server's answer about a transaction's status, which PaymentVerifier reads for status,
 * transactionTicket and message.
 */
using ApiCommunication.Network;
using Slots.Common.Payments;

namespace Slots.Common.PaymentsV2.NPS
{
    public class TransactionStatusResponseNps
    {
        public string status;
        public string transactionTicket;
        public string message;
        public int? transactionSourceTypeId;
        public int paymentPageId;
        public int paymentOptionId;
        public int skuId;
        public string userId;
        public double cost;
        public int paymentPageTypeId;
        public AdditionalInfo additionalInfo;
        public PurchaseSpecificInfo purchaseSpecificInfo;

        /// <summary>
        /// A null id gives Unknown. Any other value is cast unchecked, so an id with no matching
        /// enum member yields an unnamed enum value.
        /// </summary>
        public TransactionSource TransactionSourceType => ( transactionSourceTypeId != null ) ? (TransactionSource) transactionSourceTypeId : TransactionSource.Unknown;
    }

    public class AdditionalInfo
	{
		public bool mgapAvailable;
	}
}
