/*
 * Base payment service where subclasses supply each purchase stage, and the non-abstract Buy
 * overload chains them in a fixed order: prepare, purchase, confirm, then check. Each stage
 * receives the PaymentInfo returned by the one before it. When a stage fails, that PaymentInfo
 * goes to HandleError and is returned at once, so the later stages never run.
 */
using Slots.Common.Lobby.Model.Payments;
using System;
using System.Threading.Tasks;

namespace Slots.Common.Payments
{
	public abstract class AbstractPaymentService : ILantavexPaymentService
	{
		#region Public Methods

		public abstract event Action Purchased;

		public abstract Task<bool> Initialize();

		public abstract bool IsInitialized();

		public abstract Task<PaymentInfo> Buy(ProductType productType, int paymentPageId, CurrencyInfoBase currencyInfo,
			TransactionSource transactionSource, Slots.Common.Lobby.Model.Payments.PaymentType paymentType, Slots.Common.DeviceInfo.ClientType clientType, long userDbId, ulong? tranFunnellId);

		public abstract bool IsNeedRestore(long userDbId);

		public abstract Task Restore(long userDbId);

		#endregion

		#region Protected Methods

		protected abstract Task<PaymentInfo> CreateTransaction(ProductType productType, CurrencyInfoBase currencyInfo, TransactionSource transactionSource, Slots.Common.Lobby.Model.Payments.PaymentType paymentType, Slots.Common.DeviceInfo.ClientType clientType, long userDbId, ulong? tranFunnellId);

		protected abstract Task<PaymentInfo> PrepareToBuy(PaymentInfo paymentInfo);

		protected abstract Task<PaymentInfo> PurchaseItem(PaymentInfo paymentInfo, ulong? tranFunnellId);

		protected abstract Task<PaymentInfo> Confirmation(PaymentInfo paymentInfo);

		protected abstract Task<PaymentInfo> CheckTransaction(PaymentInfo paymentInfo);

		protected abstract void HandleError(PaymentInfo paymentInfo, ulong? tranFunnellId);

		#endregion

		#region Private Methods

		/// <summary>
		/// The gate after each stage is different. After preparation only Error must be Ok. After
		/// purchase, Error must be Ok and Status must be Purchased. After confirmation only a
		/// Confirmed status is checked. CheckTransaction's result is returned as is, with no
		/// HandleError call.
		/// </summary>
		public async Task<PaymentInfo> Buy(PaymentInfo paymentInfo, ulong? tranFunnellId) {
			paymentInfo = await PrepareToBuy(paymentInfo);
			if (paymentInfo.Error != PaymentError.Ok) {
				HandleError (paymentInfo, tranFunnellId);
				return paymentInfo;
			}

			paymentInfo = await PurchaseItem(paymentInfo, tranFunnellId);
			if (paymentInfo.Error != PaymentError.Ok || paymentInfo.Status != PaymentStatusV2.Purchased) {
				HandleError (paymentInfo, tranFunnellId);
				return paymentInfo;
			}

			paymentInfo = await Confirmation(paymentInfo);
			if (paymentInfo.Status != PaymentStatusV2.Confirmed) {
				HandleError (paymentInfo, tranFunnellId);
				return paymentInfo;
			}

			paymentInfo = await CheckTransaction (paymentInfo);

			return paymentInfo;
		}

		#endregion
	}
}
