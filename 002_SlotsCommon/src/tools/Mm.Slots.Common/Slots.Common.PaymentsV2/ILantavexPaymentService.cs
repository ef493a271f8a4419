/*
 * Contract for a payment service keyed by a user's database id. The Buy overloads start a purchase
 * either from product details or from an existing PaymentInfo. Each takes a funnel id and a
 * billing method that defaults to Default. Restore support, initialization and a Purchased event
 * complete the contract.
 */
using System;
using Slots.Common.API.Model.Payments;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using Slots.Common.Payments.Model;
using PaymentPageType = Slots.Common.API.Model.Payments.PaymentPageType;

namespace Slots.Common.PaymentsV2
{
    public interface ILantavexPaymentService
    {
        System.Threading.Tasks.Task<PaymentInfo> Buy(ProductType productType, int paymentPageId, CurrencyInfoBase currencyInfo,
            TransactionSource transactionSource, PaymentPageType paymentType, long userDbId, string tranFunnelId, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default);
        /// <summary>
        /// Differs from the overload above only in taking PaymentType rather than the aliased
        /// PaymentPageType.
        /// </summary>
        System.Threading.Tasks.Task<PaymentInfo> Buy(ProductType productType, int paymentPageId, CurrencyInfoBase currencyInfo,
            TransactionSource transactionSource, PaymentType paymentType, long userDbId, string tranFunnelId, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default);
        /// <summary>
        /// Starts a purchase from an already built PaymentInfo instead of separate product, page
        /// and currency arguments.
        /// </summary>
        System.Threading.Tasks.Task<PaymentInfo> Buy(PaymentInfo paymentInfo, string tranFunnelId, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default);

        bool IsNeedRestore(long userDbId);

        System.Threading.Tasks.Task Restore(long userDbId);

        System.Threading.Tasks.Task<bool> Initialize();

        bool IsInitialized();

        event Action Purchased;
    }
}
