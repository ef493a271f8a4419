/*
 * Builds the update-transaction request from store parameters by copying the signed data and
 * signature into an EPaymentsUpdateTransactionRequest.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Payments;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.EPayments
{
    public class EPaymentsUpdateTransactionRequestProvider : IEpaymentsUpdateTransactionRequestProvider, IUpdateTransactionRequestProvider
    {
        public UpdateTransactionRequest GetUpdateTransactionRequest(IDictionary<string, string> storeSpecificParams)
        {
            // The dictionary indexer throws when either key is missing, so both keys must be
            // present.
            return new EPaymentsUpdateTransactionRequest
            {
                signedData = storeSpecificParams["signedData"],
                signature = storeSpecificParams["signature"]
            };
        }
    }
}
