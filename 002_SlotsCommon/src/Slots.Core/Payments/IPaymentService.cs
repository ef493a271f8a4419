using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Payments
{
	public interface IPaymentService
	{
		Task<PaymentInfo> Buy(ProductType productType, CurrencyInfoBase cost, TransactionSource transactionSource, PaymentType paymentType, ClientType clientType, long userDbId, UInt64? tranFunnellId);

        Task<PaymentInfo> Buy(PaymentInfo paymentInfo, UInt64? tranFunnellId);

        bool IsNeedRestore(long userDbId);

        Task<IEnumerable<PaymentInfo>> Restore(long userDbId);

        // This call is required before any buying/restoring occurs. 
        // iOS is handled internally and immediately returns true, other platforms implementation (i.e CafeBazaar is not implemented yet.)
        bool Initialize();

        bool IsInitialized();

        /// <summary>
        /// Обработка информации о покупке. Фактически служит для того, чтобы удачно закрывать лодеры покупок.
        /// В некоторых случаях можно не надеяться, что где-либо (например в менеджере предложений) отловят ответ о покупке.
        /// Есть случай когда менеджер предложений закрывает зависший лоадер покупки, но ответ о покупке все равно прибивает свежезагруженные лодеры.
        /// </summary>
        event Action Purchased;
	}
}
