/*
 * Async contract that updates a store transaction by id and reads a transaction's status; both
 * return a TransactionStatusEntity.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.DeviceInfo;
using Slots.Common.Payments;
using Slots.Common.Payments.Model;

namespace Slots.Common.API
{
    public interface ITransactionService
    {
        /// <summary>
        /// The caller sets the timeout and the recovery flag; billingPaymentMethod falls back to
        /// Default when omitted.
        /// </summary>
        Task<TransactionStatusEntity> UpdateTransaction(string transactionId,
            PaymentMethod paymentMethod,
            IDictionary<string, string> storeSpecificParams,
            bool recoveryFlow,
            TimeSpan timeout,
            BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default);

        Task<TransactionStatusEntity> GetTransactionStatus(string transactionId);
    }
}
