/*
 * Authenticated, versioned request that creates a transaction for a payment page option.
 */
namespace Slots.Common.API.Model.Payments
{
    public class CreateTransactionRequest : AuthenticatedRequestWithApiVersion
    {
        public int paymentPageId;
        public int paymentOptionId;
        public int transactionSourceTypeId;
        /// <summary>
        /// The funnel id is a string here, while PurchaseOfferRequest carries tranFunnellId as a
        /// long.
        /// </summary>
        public string tranFunnelId;
    }
}
