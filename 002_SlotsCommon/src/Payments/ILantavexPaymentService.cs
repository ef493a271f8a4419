/*
 * A payment service contract that buys a product either from its individual details or from an
 * existing PaymentInfo, reports and performs a restore for a user, initializes asynchronously and
 * raises Purchased.
 */
using System;
using System.Threading.Tasks;

using Slots.Common.DeviceInfo;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Payments
{
    public interface ILantavexPaymentService
    {
        Task<PaymentInfo> Buy(ProductType productType, int paymentPageId, CurrencyInfoBase currencyInfo,
            TransactionSource transactionSource,
            PaymentType paymentType,
            ClientType clientType,
            long userDbId, ulong? tranFunnellId);

        /// <summary>
        /// Buys again from an existing PaymentInfo; tranFunnellId is nullable here too.
        /// </summary>
        Task<PaymentInfo> Buy(PaymentInfo paymentInfo, ulong? tranFunnellId);

        bool IsNeedRestore(long userDbId);

        Task Restore(long userDbId);

        Task<bool> Initialize();

        bool IsInitialized();

        event Action Purchased;
    }
}
