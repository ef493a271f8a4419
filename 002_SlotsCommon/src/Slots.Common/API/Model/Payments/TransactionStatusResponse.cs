/*
 * Transaction status base type with two subtypes: one adds full info, the other only the ticket.
 */
namespace Slots.Common.API.Model.Payments
{
    public class TransactionStatusResponse
    {
        /// <summary>
        /// A public field, not a property; subclasses and callers read and write it directly.
        /// </summary>
        public string Status;
    }

    public class TransactionStatusWithInfoResponse : TransactionStatusResponse
    {
        public TransactionInfo TransactionInfo { get; set; }
    }

    /// <summary>
    /// Flat form that TransactionResponseConvertor builds from the info variant.
    /// </summary>
    public class TransactionStatusWithTicketResponse : TransactionStatusResponse
    {
        public string TransactionTicket;
    }
}
