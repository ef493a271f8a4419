/*
 * Buys SKU reward products and returns the payment info asynchronously. A purchase starts either
 * from a payment page, with its currency, source and page type, or from an existing transaction
 * id. Purchased is an Action that passes no data to its listeners.
 */
using System;
using Slots.Common.API.Model.Payments;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;
using ProductType = Slots.Common.PaymentsV2.ProductType;
using System.Threading.Tasks;


namespace ZALVETIA.Common.UI.Model.Payment
{
    public interface IPaymentSkuRewardsFacade
    {
        /// <summary>
        /// ProductType here means the PaymentsV2 type, because the alias at the top takes
        /// precedence over any ProductType brought in by the namespace usings.
        /// </summary>
        Task<PaymentInfoSkuRewards> Buy(
            ProductType productType,
            int paymentPageId,
            CurrencyInfoBase currencyInfo,
            TransactionSource transactionSource,
            PaymentPageType paymentType,
            string tranFunnelId);

        /// <summary>
        /// Takes the transaction id as a long, together with a purchase option wrapped as
        /// Option&lt;object&gt;, in place of the page and currency details that Buy needs.
        /// </summary>
        Task<PaymentInfoSkuRewards> BuyWithTransactionId(
            ProductType productType, 
            long transactionId,
            Option<object> purchaseOption,
            string tranFunnelId);

        event Action Purchased;
    }
}
