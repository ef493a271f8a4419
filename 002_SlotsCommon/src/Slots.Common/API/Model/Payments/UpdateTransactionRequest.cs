/*
 * Authenticated, versioned update of a transaction by ticket, with a payment method and a recovery
 * flag.
 */
namespace Slots.Common.API.Model.Payments
{
    public class UpdateTransactionRequest : AuthenticatedRequestWithApiVersion
    {
        public bool recovery;
        public int paymentMethodId;
        public string transactionTicket;
    }
}
