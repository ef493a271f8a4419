/*
 * Serves the PSF side of the transaction flow. Creation forwards to the payments backend and
 * returns its raw response, which PsfLantavexPaymentService then interprets. Status queries also
 * go to the backend, through the base helper that maps errors and fields. Updates use
 * IPaymentTransactionApi with version "3.0". FillRewardsInfo here only logs the bundles and clones
 * them into RewardBundles, with no typed per-sku fields and no grouped-sku parsing.
 */
using ApiCommunication.Exceptions;
using Newtonsoft.Json;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Payments;
using Slots.Common.Payments.GroupedSku.Parsing;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.Model.Payment;
using Slots.Common.PaymentsV2;
using Slots.Common.Payments.Model;
using Slots.Common.RewardsCommon.SkuModel;
using Slots.Common.Utils;
using Slots.Common.DeviceInfo;
using System.Collections.Generic;
using System.Threading.Tasks;
using XLog;
using Slots.Common.API.Abstract;
using System;
using Slots.Common.API.Model.ScratchService.DTO;

namespace Slots.Common.Payments
{
	public class PsfTransactionServiceApiController : PaymentServiceApiControllerBase, IPsfCreateTransactionService, ITransactionService
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PsfTransactionServiceApiController");

		private const string UpdateTransactionApiVersion = "3.0";

		private readonly IGroupSkuIdProvider _groupSkuIdProvider;
		private readonly IPaymentTransactionApi _updateTransactionPaymentApi;
		private readonly IPaymentsBackendApi _paymentsBackend;

		public PsfTransactionServiceApiController(IGroupSkuIdProvider groupSkuIdProvider,
			IPaymentTransactionApi updateTransactionPaymentApi,
			IPaymentsBackendApi paymentsBackend)
		{
			_groupSkuIdProvider = groupSkuIdProvider;
			_updateTransactionPaymentApi = updateTransactionPaymentApi;
			_paymentsBackend = paymentsBackend;
		}

		public Task<TransactionStatusWithTicketResponse> CreateTransaction(
			long paymentPageId, 
			long paymentOptionId, 
			long pageAttributeId, 
			TransactionSource transactionSource,
			BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
		{
			// No error mapping happens here, so a failed backend call faults the returned task for
			// the caller to handle.
			return _paymentsBackend
				.CreateTransactionAsync(paymentPageId, paymentOptionId, pageAttributeId, transactionSource, billingPaymentMethod);
		}

		public Task<TransactionStatusEntity> GetTransactionStatus(string transactionId)
		{
			// The helper's task is returned directly; API errors are still mapped inside the
			// helper, which is where the await occurs.
			return FillStatusEntityWithGeTransactionStatus(_paymentsBackend.GetTransactionStatusAsync(transactionId));
		}

		public async Task<TransactionStatusEntity> UpdateTransaction(string transactionId, PaymentMethod paymentMethod, IDictionary<string, string> storeSpecificParams, bool recoveryFlow, TimeSpan timeout, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
		{
			// Every payment method, Amazon included, sends version "3.0" here, whereas
			// PaymentServiceApiController picks a version per payment method.
			return await FillStatusEntityWithStatusAndTicket(
				_updateTransactionPaymentApi.UpdateTransaction(transactionId, paymentMethod, storeSpecificParams, recoveryFlow, UpdateTransactionApiVersion, timeout, billingPaymentMethod));
		}

		protected override void FillRewardsInfo(TransactionStatusEntity transactionStatusEntity, GetTransactionStatusResponse response)
		{
			Log.Info(JsonConvert.SerializeObject(response.TransactionInfo.TransactionDetails.BundleDetails));
			// Only RewardBundles is set, so every typed sku field on the entity stays at its
			// default for PSF transactions.
			transactionStatusEntity.RewardBundles = response.TransactionInfo.TransactionDetails.BundleDetails.CloneBundleItems(_groupSkuIdProvider);
		}
	}
}
