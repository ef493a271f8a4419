/*
 * Authenticated, versioned create-transaction request with long ids, a page attribute and an
 * optional payment method.
 */
namespace Slots.Common.API.Model.Payments
{
    public class TransactionServiceCreateTransactionRequest : AuthenticatedRequestWithApiVersion
    {
        public long paymentPageId;
        public long paymentOptionId;
        public long pageAttributeId;
        public long transactionSourceTypeId;
        /// <summary>
        /// Nullable, so a request can leave the payment method unchosen.
        /// </summary>
        public int? chosenPaymentMethodId;
    }
}
