/*
 * Declares one call that updates a payment transaction by id, given the payment method,
 * store-specific key-value parameters, a recovery flag, an API version and a timeout.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Payments;
using Slots.Common.DeviceInfo;
using Slots.Common.Payments.Model;

namespace Slots.Common.API.Abstract
{
    public interface IPaymentTransactionApi
    {
        /// <summary>
        /// billingPaymentMethod is optional; callers that omit it get BillingPaymentMethod.Default,
        /// a value C# fixes at each call site when compiling.
        /// </summary>
        Task<TransactionStatusWithTicketResponse> UpdateTransaction(string transactionId,
                                                                    PaymentMethod paymentMethod,
                                                                    IDictionary<string, string>
                                                                        storeSpecificParams,
                                                                    bool recoveryFlow,
                                                                    string apiVersion,
                                                                    System.TimeSpan timeout,
                                                                    BillingPaymentMethod billingPaymentMethod =
                                                                        BillingPaymentMethod.Default);
    }
}
