/*
 * An observer whose three verification callbacks do nothing, so PaymentVerifier can run with no
 * reaction to its in-process or completed steps.
 */
using ApiCommunication.Network;
using InAppPurchases;

namespace Slots.Common.PaymentsV2.NPS
{
	public class VerifyPurchaseObserverStub<TPurchase, TExtra> : IVerifyPurchaseObserver<TPurchase, TExtra> where TPurchase : Purchase where TExtra : class, new()
	{
		public void OnUpdateTransactionCompleted( Payment<TPurchase, TExtra> payment, ApiResponse<TransactionStatusResponseNps> response )
		{
		}

		public void OnGetTransactionStatusInProcess( Payment<TPurchase, TExtra> payment, ApiResponse<TransactionStatusResponseNps> response )
		{
		}

		public void OnGetTransactionStatusCompleted( Payment<TPurchase, TExtra> payment, ApiResponse<TransactionStatusResponseNps> response )
		{
		}
	}
}
