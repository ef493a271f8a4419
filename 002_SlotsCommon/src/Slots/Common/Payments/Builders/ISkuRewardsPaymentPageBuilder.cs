using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Payments;
using Slots.Common.Payments.Model;
using PaymentPageType = Slots.Common.API.Model.Payments.PaymentPageType;
using Slots.Common.PaymentsV2;

namespace Slots.Common.Payments.Builders
{
	/// <summary>
	/// Builds Payment Page with GroupedSku skus 
	/// </summary>
	public interface ISkuRewardsPaymentPageBuilder<in TPaymentPage>
	{
		///<exception cref="PaymentPageServiceException">if exists error, while building, e.g.: because of parsing</exception>
		Task<PaymentPageLppcModel> BuildAsync(TPaymentPage paymentPage, CancellationToken cancellationToken, PaymentPageType paymentPageType = PaymentPageType.Unknown);
	}
}
