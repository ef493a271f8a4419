/*
 * Adds signed data and a signature to the base update-transaction request.
 */
using Slots.Common.API.Model.Payments;

namespace Slots.Common.Payments.EPayments
{
    public class EPaymentsUpdateTransactionRequest : UpdateTransactionRequest
    {
        public string signedData;

        public string signature;
    }
}
