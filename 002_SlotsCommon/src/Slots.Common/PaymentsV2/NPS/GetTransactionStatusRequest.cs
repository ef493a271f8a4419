/*
 * Request payload asking for a transaction's status by user, session and ticket.
 */
namespace Slots.Common.PaymentsV2.NPS
{
    public class GetTransactionStatusRequest
    {
        public string userId;
        public string sessionId;
        public string transactionTicket;
        public readonly string apiVersion = "2.0";
    }
}
