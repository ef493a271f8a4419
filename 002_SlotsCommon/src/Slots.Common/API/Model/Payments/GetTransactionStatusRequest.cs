/*
 * Authenticated, versioned request that asks for a transaction's status by ticket.
 */
namespace Slots.Common.API.Model.Payments
{
    public class GetTransactionStatusRequest : AuthenticatedRequestWithApiVersion
    {
        public string transactionTicket;
    }
}
