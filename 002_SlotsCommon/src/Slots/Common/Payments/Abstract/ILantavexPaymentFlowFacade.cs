/*
 * Declares one async purchase call that returns PaymentInfo. It takes currency info, a product
 * type, a transaction source, a user id and a funnel id.
 */
using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.PaymentsV2;
using Slots.Common.Payments;

namespace Slots.Common.Payments.Abstract
{
	using PaymentInfo = Slots.Common.PaymentsV2.PaymentInfo;
	using ProductType = Slots.Common.PaymentsV2.ProductType;

	public interface ILantavexPaymentFlowFacade
	{
		Task<PaymentInfo> Buy(CurrencyInfoBase currencyInfo, ProductType productType, TransactionSource transactionSource, long userDbId, string tranFunnelId);
	}
}
