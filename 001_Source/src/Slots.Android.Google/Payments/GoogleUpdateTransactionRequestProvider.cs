using System.Collections.Generic;

using Slots.Common.API.Model.Payments;
using Slots.Common.Payments.EPayments;
using Slots.Common.PaymentsV2;

namespace Slots.Android.Google.Payments
{
    /// <summary>
    /// The update-transaction request of an Android store purchase: the store's signed purchase data and its
    /// signature, as the e-payments request carries them.
    /// </summary>
    public class GoogleUpdateTransactionRequestProvider : IUpdateTransactionRequestProvider
    {
        public UpdateTransactionRequest GetUpdateTransactionRequest(IDictionary<string, string> storeSpecificParams)
        {
            return new EPaymentsUpdateTransactionRequest
            {
                signedData = storeSpecificParams["signedData"],
                signature = storeSpecificParams["signature"]
            };
        }
    }
}
