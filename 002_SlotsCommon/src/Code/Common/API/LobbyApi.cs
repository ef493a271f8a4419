/*
 * Implements the payment-service calls of LobbyApi on top of the request conveyor. Each method
 * builds its request inside a delegate that reads the current session's user ID and session ID
 * when it is invoked. The request then goes to an RPC named on LobbyRawApi. Transaction creation
 * goes through MakeRequestSafe and yields a UniformResponse. Status queries and updates go through
 * MakeRawRequest and return its ApiResponse as received. GetPaymentPage only supplies the session
 * info to another overload.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ApiCommunication.Security;
using Slots.Common.Authentication;
using Slots.Common.DeviceInfo;
using Slots.Common.Payments;
using Slots.Common.Payments.Model;
using Slots.Common.PaymentsV2.NPS;
using Slots.Common.Network;

namespace Slots.Common.API
{
	public partial class LobbyApi : LobbyRawApi, IPaymentServiceApi
	{
		/// <summary>
		/// The dictionary starts with fixed keys. The funnel ID is added only when it has a value,
		/// and the caller's parameters are applied last. additionalParams must not be null, because
		/// it is enumerated when the delegate runs.
		/// </summary>
		public async Task<UniformResponse<TransactionStatusResponseNps>> CreateTransaction(int paymentPageId,
			int paymentOptionId, TransactionSource transactionSourceType, ulong? tranFunnelId, IList<KeyValuePair<string, string>> additionalParams)
		{
			Func<object> requestDataDelegate = () =>
			{
				var request = new Dictionary<string, string> {
					{"apiVersion", "2.0"},
					{ "userId", _gameSession.SessionInfo.userDbId.ToString() },
					{ "sessionId", _gameSession.SessionInfo.sessionId },
					{ "paymentPageId", paymentPageId.ToString() },
					{ "paymentOptionId", paymentOptionId.ToString() },
					{ "transactionSourceTypeId", ((int) transactionSourceType).ToString() },
				};

				if (tranFunnelId.HasValue)
				{
					request["tranFunnelId"] = tranFunnelId.Value.ToString();
				}

				// The indexer is used instead of Add, so a caller key equal to a fixed key, for
				// example "apiVersion", replaces that value instead of throwing on the duplicate.
				foreach (var param in additionalParams)
				{
					request [param.Key] = param.Value;
				}

				return request;
			};

			var response = await _requestConveyor.MakeRequestSafe<TransactionStatusResponseNps>(
				LobbyRawApi.CreateTransactionRpc, requestDataDelegate, new RequestExecutionParams(responseAsPlainString:false),
				-1, -6, -14, -16,
				-706, -201
				).ConfigureAwait (false);

			return response;
		}

		public Task<GetPaymentPageResponse<T>> GetPaymentPage<T>(PaymentPageType paymentPageType,
			ScreenResolutionType screenResolutionType, IList<KeyValuePair<string, string>> additionalParams,
			bool withSilentReconnect = true)
		{
			// Passes the current session info to the overload that takes it explicitly.
			return GetPaymentPage<T>(_gameSession.SessionInfo, paymentPageType, screenResolutionType, additionalParams, withSilentReconnect);
		}

		public async Task<ApiResponse<TransactionStatusResponseNps>> GetTransactionStatus(string transactionId)
		{
			Func<object> requestDataDelegate = () => new GetTransactionStatusRequest
			                                               {
				                                               userId = _gameSession.SessionInfo.userDbId.ToString(),
				                                               sessionId = _gameSession.SessionInfo.sessionId,
				                                               transactionTicket = transactionId
			                                               };
			// Unlike CreateTransaction, this call asks for the response as a plain string and
			// returns the raw response without wrapping it.
			var responseRaw = await _requestConveyor.MakeRawRequest<TransactionStatusResponseNps>(
				LobbyRawApi.GetTransactionStatusRpc, requestDataDelegate, new RequestExecutionParams(responseAsPlainString:true),
				false).ConfigureAwait(false);

			return responseRaw;
		}

		/// <summary>
		/// The API version is "2.1" for AmazonAppStore and "2.0" for every other method. The
		/// recovery flag is lowercased because bool.ToString gives "True" or "False", so the value
		/// sent is "true" or "false".
		/// </summary>
		public async Task<ApiResponse<TransactionStatusResponseNps>> UpdateTransaction(string transactionId,
			PaymentMethod paymentMethod, IDictionary<string, string> storeSpecificParams, bool recoveryFlow, TimeSpan timeout)
		{
			Func<object> requestDataDelegate = () =>
			{
				var request = new Dictionary<string, string>
				{
					{ "apiVersion", paymentMethod == PaymentMethod.AmazonAppStore ? "2.1" : "2.0"},
					{ "userId", _gameSession.SessionInfo.userDbId.ToString() },
					{ "sessionId", _gameSession.SessionInfo.sessionId },
					{ "recovery", recoveryFlow.ToString().ToLowerInvariant() },
					{ "paymentMethodId", ((int) paymentMethod).ToString() }
				};

				// The ticket key is left out for a null or empty ID, so the update is sent without
				// a transaction ticket.
				if (!string.IsNullOrEmpty(transactionId))
				{
					request["transactionTicket"] = transactionId;
				}

				// Store parameters are written last and override any fixed key of the same name. A
				// null dictionary throws when the delegate runs.
				foreach (var paramPair in storeSpecificParams)
				{
					request [paramPair.Key] = paramPair.Value;
				}

				return request;
			};

			// The caller's timeout is attached to the RPC through WithTimeout before the request
			// is sent.
			var responseRaw = await _requestConveyor.MakeRawRequest<TransactionStatusResponseNps>(
				LobbyRawApi.UpdateTransactionRpc.WithTimeout(timeout), requestDataDelegate, new RequestExecutionParams(responseAsPlainString:true),
				false).ConfigureAwait(false);

			return responseRaw;
		}
	}
}
