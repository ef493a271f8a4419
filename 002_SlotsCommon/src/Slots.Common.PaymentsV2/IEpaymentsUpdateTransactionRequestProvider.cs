using System.Collections.Generic;
using Slots.Common.API.Model.Payments;

namespace Slots.Common.PaymentsV2
{
    /// <summary>
    /// Builds the update-transaction request of a payment made through e-payments (the web store), from the store's
    /// parameters (PaymentTransactionApiBase asks it when the billing payment method is EPayment).
    /// </summary>
    public interface IEpaymentsUpdateTransactionRequestProvider
    {
        UpdateTransactionRequest GetUpdateTransactionRequest(IDictionary<string, string> storeSpecificParams);
    }
}
