/*
 * Verifies a store purchase with the server and maps the server's transaction status onto the
 * payment's VerifyStatus. Verify sends the receipt through UpdateTransaction. When the answer is
 * IN_PROCESS it polls GetTransactionStatus; otherwise it maps the status at once. Failed responses
 * and unknown statuses go through HandleNeedRetry. That method keeps a first-seen timestamp in the
 * payment's Extra and turns NeedRetry into Unrecoverable once PaymentNeedRetryTimeout has passed.
 * TRANSACTION_NOT_FOUND uses its own timestamp and PaymentUnrecoverableTimeout. The observer hears
 * each in-process answer and gets one completion call when Verify returns normally.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using InAppPurchases;
using Core;
using Slots.Common.API;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.DeviceInfo;
using Slots.Common.Utils;
using XLog;

namespace Slots.Common.PaymentsV2.NPS
{
	public class PaymentVerifier<TPurchase> : IPaymentVerifier<TPurchase, PaymentExtra> where TPurchase : Purchase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger( typeof( PaymentVerifier<TPurchase> ).Name );

		private readonly LobbyApi _api;
		private readonly IDeviceInfo _paymentMethodProvider;
		private readonly PaymentSettings _settings;
		private readonly IVerifyPurchaseObserver<TPurchase, PaymentExtra> _verifyPurchaseObserver;
		private readonly IEventStreamWritersFactory _esWritersFactory;

		public PaymentVerifier( LobbyApi api, IDeviceInfo paymentMethodProvider, PaymentSettings settings, IVerifyPurchaseObserver<TPurchase, PaymentExtra> verifyPurchaseObserver, IEventStreamWritersFactory esWritersFactory )
		{
			_api = api;
			_paymentMethodProvider = paymentMethodProvider;
			_settings = settings;
			_verifyPurchaseObserver = verifyPurchaseObserver;
			_esWritersFactory = esWritersFactory;
		}

		public virtual async Task Verify( Payment<TPurchase, PaymentExtra> payment )
		{
			_esWritersFactory
				.CreatePaymentsWriter( payment.Extra.TranFunnelId )
				.PostProviderBuyDialogUserActionEvent( payment.Purchase.Status, true );

			IDictionary<string, string> validationValues = payment.GetValidationValues();

			if ( !string.IsNullOrEmpty( payment.Extra.TransactionId ) )
				validationValues[ "transactionTicket" ] = payment.Extra.TransactionId;

			PaymentMethod paymentMethod = _paymentMethodProvider.GetPaymentMethod();
			ApiResponse<TransactionStatusResponseNps> response =
				await _api.UpdateTransaction(
					transactionId: payment.Extra.TransactionId,
					paymentMethod: paymentMethod,
					validationData: validationValues,
					isRecovery: payment.IsRecovery,
					timeout: _settings.HttpTimeout ).ConfigureAwait( false );

			TransactionStatusResponseNps data;
			try
			{
				// GetResult throws AppException on a failed response. That branch records "(null)"
				// as the status and leaves data null, and it is the only path that reaches the
				// null check below.
				data = response.GetResult().Data;
				payment.Extra.TransactionStatus = data.status;
				payment.Extra.TransactionStatusResponse = data;

				// For a recovered purchase the server may return a ticket. It replaces the local
				// transaction id, so later status polls query that ticket.
				if ( payment.IsRecovery && !string.IsNullOrEmpty( data.transactionTicket ) )
					payment.Extra.TransactionId = data.transactionTicket;
			}
			catch ( AppException )
			{
				data = null;
				payment.Extra.TransactionStatusResponse = null;
				payment.Extra.TransactionStatus = "(null)";
			}
			if ( data == null )
			{
				payment.ErrorDescription = "response is (null)";
				HandleNeedRetry( payment );
				_verifyPurchaseObserver.OnUpdateTransactionCompleted( payment, response );
				return;
			}

			// An IN_PROCESS answer from the update call is not mapped here; the polling loop
			// decides the final status.
			if ( data.status == "IN_PROCESS" )
			{
				_verifyPurchaseObserver.OnGetTransactionStatusInProcess( payment, response );
				await CheckTransactionForCompletion( payment );
			}
			else
			{
				ProcessTransactionStatus( data, payment );
				_verifyPurchaseObserver.OnUpdateTransactionCompleted( payment, response );
			}
		}

		private async Task CheckTransactionForCompletion( Payment<TPurchase, PaymentExtra> payment )
		{
			// i counts finished polls and is advanced only after a delay. With InProcessRetryCount
			// 15 there are at most 15 requests and 14 waits of InProcessRetryTimeout (2 s), which
			// is about 28 s plus request time.
			for ( int i = 0; ; )
			{
				ApiResponse<TransactionStatusResponseNps> response =
					await _api.GetTransactionStatus( payment.Extra.TransactionId ).ConfigureAwait( false );

				TransactionStatusResponseNps data;
				try
				{
					data = response.GetResult().Data;
					payment.Extra.TransactionStatus = data.status;
					payment.Extra.TransactionStatusResponse = data;
				}
				catch ( AppException )
				{
					data = null;
					payment.Extra.TransactionStatusResponse = null;
					payment.Extra.TransactionStatus = "(null)";
				}

				if ( data == null )
				{
					payment.ErrorDescription = "response is (null)";
					HandleNeedRetry( payment );
					_verifyPurchaseObserver.OnGetTransactionStatusCompleted( payment, response );
					break;
				}

				// On the last allowed poll (i = 14 when the count is 15), an IN_PROCESS answer
				// falls to the else branch, and ProcessTransactionStatus marks it NeedRetry.
				if ( data.status == "IN_PROCESS" && ( i < _settings.InProcessRetryCount - 1 ) )
				{
					_verifyPurchaseObserver.OnGetTransactionStatusInProcess( payment, response );
					await Task.Delay( _settings.InProcessRetryTimeout );
				}
				else
				{
					ProcessTransactionStatus( data, payment );
					_verifyPurchaseObserver.OnGetTransactionStatusCompleted( payment, response );
					break;
				}

				i++;
			}
		}

		private void ProcessTransactionStatus( TransactionStatusResponseNps response, IPayment<PaymentExtra> payment )
		{
			// Status strings are compared exactly and case-sensitively, and any string not listed
			// takes the default branch.
			switch ( response.status )
			{
				case "OK":
					payment.VerifyStatus = VerifyStatus.Verified;
					break;
				case "ALREADY_PROVIDED":
					payment.VerifyStatus = VerifyStatus.Verified;
					payment.Warning = PaymentWarning.AlreadyProvided;
					break;
				// These two statuses set NeedRetry directly without touching
				// TransactionNeedRetryTimestamp, so on their own they do not move the payment
				// toward Unrecoverable.
				case "IN_PROCESS":
				case "INVALID_REQUEST":
					// INVALID_REQUEST means current user is not owner of the transaction (possible issue with purchase recovery under another user)
					payment.VerifyStatus = VerifyStatus.NeedRetry;
					break;
				// These answers are marked Unrecoverable at once, with no retry window.
				case "NATIVE_TRANSACTION_DUPLICATED":
				case "TRANSACTION_REJECTED":
				case "RECEIPT_VALIDATION_FAILED":
				case "FULFILLED_EXTERNALLY":
				case "FORCE_CLOSE":
					payment.VerifyStatus = VerifyStatus.Unrecoverable;
					break;
				case "TRANSACTION_NOT_FOUND":
					HandleTransactionNotFound( payment );
					break;
				default:
					Log.Error( $"Unexpected status = '{response.status}' with message = '{response.message}'" );
					payment.ErrorDescription = $"status = {response.status}, message = \"{response.message}\"";
					HandleNeedRetry( payment );
					break;
			}
		}

		/// <summary>
		/// A timestamp of 0 means unset. The first TRANSACTION_NOT_FOUND stores the current UTC
		/// ticks, and later ones measure from that value.
		/// </summary>
		private void HandleTransactionNotFound( IPayment<PaymentExtra> payment )
		{
			Log.Info( "Transaction status is TRANSACTION_NOT_FOUND. Checking TransactionNotFoundTimestamp." );

			if ( payment.Extra.TransactionNotFoundTimestamp == 0 ) // Status is TRANSACTION_NOT_FOUND for the first time
			{
				payment.Extra.TransactionNotFoundTimestamp = DateTime.UtcNow.Ticks;
				payment.VerifyStatus = VerifyStatus.NeedRetry;
				Log.Info( $"TransactionNotFoundTimestamp is not set, setting TransactionNotFoundTimestamp = {payment.Extra.TransactionNotFoundTimestamp}. Marking payment as NeedRetry." );
			}
			else
			{
				Log.Info( $"TransactionNotFoundTimestamp = {payment.Extra.TransactionNotFoundTimestamp}. Checking if PaymentUnrecoverableTimeout has expired." );
				// Example: first seen at day 0 and seen again at day 1 gives NeedRetry. Seen again
				// at day 3, the time exceeds the 2-day PaymentUnrecoverableTimeout and gives
				// Unrecoverable. The timestamp is never reset here, so the window runs from the
				// first sighting.
				if ( TimeSpan.FromTicks( DateTime.UtcNow.Ticks - payment.Extra.TransactionNotFoundTimestamp ) > _settings.PaymentUnrecoverableTimeout )
				{
					payment.VerifyStatus = VerifyStatus.Unrecoverable;
					Log.Info( "PaymentUnrecoverableTimeout has expired. Marking payment as Unrecoverable." );
				}
				else
				{
					payment.VerifyStatus = VerifyStatus.NeedRetry;
					Log.Info( "PaymentUnrecoverableTimeout has not yet expired. Marking payment as NeedRetry." );
				}
			}
		}

		/// <summary>
		/// Follows the same first-seen pattern as HandleTransactionNotFound, but uses
		/// TransactionNeedRetryTimestamp and the 14-day PaymentNeedRetryTimeout. A payment still
		/// failing 15 days after its first failure becomes Unrecoverable.
		/// </summary>
		private void HandleNeedRetry( IPayment<PaymentExtra> payment )
		{
			Log.Info( "Transaction status is NEED_RETRY. Checking TransactionNeedRetryTimestamp." );

			if ( payment.Extra.TransactionNeedRetryTimestamp == 0 ) // Status is NEED_RETRY for the first time
			{
				payment.Extra.TransactionNeedRetryTimestamp = DateTime.UtcNow.Ticks;
				payment.VerifyStatus = VerifyStatus.NeedRetry;
				Log.Info( $"TransactionNeedRetryTimestamp is not set, setting TransactionNeedRetryTimestamp = {payment.Extra.TransactionNeedRetryTimestamp}. Marking payment as NeedRetry." );
			}
			else
			{
				Log.Info( $"TransactionNeedRetryTimestamp = {payment.Extra.TransactionNeedRetryTimestamp}. Checking if PaymentNeedRetryTimeout has expired." );
				if ( TimeSpan.FromTicks( DateTime.UtcNow.Ticks - payment.Extra.TransactionNeedRetryTimestamp ) > _settings.PaymentNeedRetryTimeout )
				{
					payment.VerifyStatus = VerifyStatus.Unrecoverable;
					Log.Info( "PaymentNeedRetryTimeout has expired. Marking payment as Unrecoverable." );
				}
				else
				{
					payment.VerifyStatus = VerifyStatus.NeedRetry;
					Log.Info( "PaymentNeedRetryTimeout has not yet expired. Marking payment as NeedRetry." );
				}
			}
		}
	}
}
