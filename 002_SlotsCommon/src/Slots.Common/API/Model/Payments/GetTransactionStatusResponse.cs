/*
 * Status response extended with a message and the full transaction info.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Payments
{
    public class GetTransactionStatusResponse : TransactionStatusResponse
    {
        public string Message { get; set; }
        public TransactionInfo TransactionInfo { get; set; }
    }
}
