/*
 * Deprecated purchase contract. One Buy overload works from a payment page id and currency info,
 * the other from a transaction id and purchase option; both return PaymentInfo, and the Purchased
 * event is available to listeners.
 */
using Slots.Common.API.Model.Payments;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using System;
using System.Threading.Tasks;
using PaymentInfo = Slots.Common.PaymentsV2.PaymentInfo;
using ProductType = Slots.Common.PaymentsV2.ProductType;
using PaymentType = Slots.Common.Lobby.Model.Payments.PaymentType;

namespace ZALVETIA.Common.Model.Payment
{
    /// <summary>
    /// Any use of this interface produces a compiler warning pointing to IPaymentSkuRewardsFacade.
    /// </summary>
    [Obsolete("Use IPaymentSkuRewardsFacade")]
    public interface IPaymentFacade
    {
        Task<PaymentInfo> Buy(ProductType productType, int paymentPageId, CurrencyInfoBase currencyInfo,
            TransactionSource transactionSource, PaymentType paymentType, string tranFunnelId);
        Task<PaymentInfo> Buy(ProductType productType, long transactionId, Option<object> purchaseOption,
            string tranFunnelId);
        event Action Purchased;
        void Initialize();
    }
}
