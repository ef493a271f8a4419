/*
 * Transaction details and the wrapper that pairs them with the transaction ticket.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Payments
{
    public class TransactionDetails
    {
        /// <summary>
        /// Nullable, unlike the other ids, so a missing source type stays null.
        /// </summary>
        public int? TransactionSourceTypeId { get; set; }
        public int PaymentPageId { get; set; }
        public int PaymentOptionId { get; set; }
        public int PaymentPageTypeId { get; set; }
        public int PaymentPageAttributeId { get; set; }
        public string UserId { get; set; }
        public double Cost { get; set; }
        public long SrPoints { get; set; }
        public double TotalRewards { get; set; }
        /// <summary>
        /// Bundle details keyed by string; the type does not fix what the key stands for.
        /// </summary>
        public Dictionary<string, BundleDetails> BundleDetails { get; set; }
        public AdditionalInfo AdditionalInfo { get; set; }
    }

    /// <summary>
    /// Pairs a ticket with its details; GetTransactionStatusResponse and
    /// TransactionStatusWithInfoResponse both carry this type.
    /// </summary>
    public class TransactionInfo
    {
        public string TransactionTicket { get; set; }
        public TransactionDetails TransactionDetails { get; set; }
    }
}
