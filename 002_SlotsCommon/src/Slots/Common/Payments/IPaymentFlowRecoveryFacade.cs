/*
 * Declares two recovery calls: a general recovery run, and recovery of one subscription purchase
 * with a funnel id, a popup flag and cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Psf.PaymentFlow.Models;

namespace Slots.Common.Payments
{
	public interface IPaymentFlowRecoveryFacade
	{
		Task RunRecoveryFlowAsync();
		
		Task<PurchaseResult> RecoverSubscriptionProductAsync(RecoverablePurchase recoverablePurchase, string tranFunnelId, bool showPurchaseRecoveredPopup, CancellationToken token);
	}
}
