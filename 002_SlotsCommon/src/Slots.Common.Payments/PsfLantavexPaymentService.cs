/*
 * Supplies the PSF-backed payment service, which overrides only transaction creation and inherits
 * the rest of the payment flow from LantavexPaymentServiceBase. Creation is delegated to
 * IPsfCreateTransactionService, and the raw status-and-ticket response is turned into a
 * CreateTransactionResult that carries either a TransactionId or an Error.
 */
using EventStream;
using Nucleus.Context;
using InAppPurchases;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.Payments;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Payments.Abstract;
using Slots.Common.PaymentsV2;
using Slots.Common.PaymentsV2.NPS;
using Slots.Common.Payments.Model;
using System;
using System.Threading.Tasks;
using Slots.Common.Payments.Model.Payment;
using PaymentExtra = Slots.Common.PaymentsV2.NPS.PaymentExtra;

namespace Slots.Common.Payments
{
	public class PsfLantavexPaymentService : LantavexPaymentServiceBase
	{
		private readonly IPsfCreateTransactionService _createTransactionServiceApi;

		public PsfLantavexPaymentService(IPsfCreateTransactionService createTransactionServiceApi, IPaymentService<PaymentExtra> paymentService, IPaymentService<PaymentExtra> epaymentService, 
			IPaymentVerifier<Purchase, PaymentExtra> paymentVerifier, IEventStreamWritersFactory esWritersFactory, ISocialService socialService, 
			IPaymentAwaiter paymentAwaiter, IEventAggregator eventAggregator, IPaymentExtraPreparer paymentExtraPreparer, IGameSession gameSession,
			IBillingPaymentAwaiter billingPaymentAwaiter) : 
			base(paymentService, epaymentService, paymentVerifier, esWritersFactory, socialService, paymentAwaiter, eventAggregator, paymentExtraPreparer, gameSession, billingPaymentAwaiter)
		{
			_createTransactionServiceApi = createTransactionServiceApi;
		}

		protected override async Task<CreateTransactionResult> CreateTransactionAsync(
			long paymentPageId, 
			long paymentOptionId, 
			long pageAttributeId,
			TransactionSource transactionSource, 
			string tranFunnelId,
			BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
		{
			// The page, option and page-attribute ids and the billing method are forwarded; any
			// exception from the call surfaces to this method's caller.
			var response = await _createTransactionServiceApi.CreateTransaction(paymentPageId, paymentOptionId, 
				pageAttributeId, transactionSource, billingPaymentMethod);

			return ProcessCreateTransactionResponse(response);
		}

		private CreateTransactionResult ProcessCreateTransactionResponse(TransactionStatusWithTicketResponse response)
		{
			// Success needs a non-empty ticket, and a status that is either null, empty or exactly
			// "OK" (the comparison is case-sensitive); the ticket becomes the TransactionId.
			if (!string.IsNullOrEmpty(response?.TransactionTicket))
			{
				if (string.IsNullOrEmpty(response.Status) || response.Status == "OK")
				{
					return new CreateTransactionResult
					{
						TransactionId = response.TransactionTicket
					};
				}
			}

			// A null response gives "Response is (null)", a status of "FAILED" gives "FAILED", and
			// status "OK" with an empty ticket gives "transactionTicket is (null)".
			var errorFromResponse = response == null
				? "Response is (null)"
				: response.Status != "OK"
					? response.Status
					: string.IsNullOrEmpty(response.TransactionTicket)
						? "transactionTicket is (null)"
						: "(empty)";

			return new CreateTransactionResult
			{
				Error = errorFromResponse
			};
		}
	}
}
