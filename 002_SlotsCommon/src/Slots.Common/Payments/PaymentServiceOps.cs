/*
 * Runs the client side of an in-app purchase against the lobby server, the store purchase service
 * and a payment validator. It mutates one PaymentInfo in place, so each step reads the Error and
 * Status left by the one before. PrepareToBuy requires the server transaction to be InProgress and
 * to match the product name. A purchased item is saved in payment storage and removed once
 * validation confirms it. Restore replays the status check, confirm, consume and completion check
 * for every stored purchase of a user, one pass at a time under a semaphore, and schedules another
 * pass 30 seconds later while any purchase stays unconfirmed.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Events;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Payments
{
    public class PaymentServiceOps : AbstractPaymentService
    {
        /// <summary>
        /// Delay in milliseconds before RetryRestoreAsync reruns Restore, so 30000 is 30 seconds.
        /// </summary>
        private const int PURCHASE_RESTORE_PERIOD = 30000;

        private static readonly Logger Log = LogManager.Default.GetLogger(typeof (PaymentServiceOps).Name);
        private readonly ILobbyService _lobbyService;
        private readonly IPurchaseValidator _purchaseValidator;
        private readonly IPaymentStorage _paymentStorage;
        private readonly IPurchaseService _purchaseService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISocialService _socialService;
        private readonly IEventStreamWritersFactory _esWritersFactory;
        /// <summary>
        /// Age after which a purchase whose server transaction is Failed is dropped from storage;
        /// it is measured from TransactionDate in ticks.
        /// </summary>
        private readonly TimeSpan _forgetFailedPurchasePeriod = TimeSpan.FromDays(14);
        /// <summary>
        /// Initial count 1, so only one Restore(userDbId) pass runs at a time, and a retry pass
        /// waits for the current one to release.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _restoreSemaphoreSlim = new System.Threading.SemaphoreSlim(1);

        public PaymentServiceOps(ILobbyService lobbyService, IPurchaseValidator purchaseValidator,
            IPaymentStorage paymentStorage, IPurchaseService purchaseService, IEventAggregator eventAggregator, ISocialService socialService, IEventStreamWritersFactory esWritersFactory)
        {
            _lobbyService = lobbyService;
            _purchaseValidator = purchaseValidator;
            _paymentStorage = paymentStorage;
            _purchaseService = purchaseService;
            _eventAggregator = eventAggregator;
            _socialService = socialService;
            _esWritersFactory = esWritersFactory;
        }

        public override Task<bool> Initialize()
        {
            // _purchaseService.Initialize runs synchronously here; its result is only wrapped in a
            // completed task.
            return Task.FromResult(_purchaseService.Initialize());
        }

        public override bool IsInitialized()
        {
            return _purchaseService.IsInitialized();
        }

        public override async Task<PaymentInfo> Buy(ProductType productType, int paymentPageId,
            CurrencyInfoBase currencyInfo, TransactionSource transactionSource, PaymentType paymentType,
            DeviceInfo.ClientType clientType, long userDbId, ulong? tranFunnelId)
        {
            // CreateTransaction reports failures through PaymentInfo.Error instead of throwing, so
            // they reach the second Buy overload as data rather than exceptions.
            var paymentInfo =
                await CreateTransaction(productType, currencyInfo, transactionSource, paymentType, clientType, userDbId, tranFunnelId);

            return await Buy(paymentInfo, tranFunnelId);
        }

        public override bool IsNeedRestore(long userDbId)
        {
            // True when storage holds any payment for this user, whatever its status; in this
            // class purchases are added once Purchased and removed once Confirmed or forgotten.
            return _paymentStorage.GetPayments(userDbId).Count > 0;
        }

        public override async Task Restore(long userDbId)
        {
            await _restoreSemaphoreSlim.WaitAsync();
            try
            {
                // Returns without touching storage if the store is not ready; the finally block
                // still releases the semaphore.
                if (!IsInitialized())
                {
                    return;
                }

                // With PaymentStorage this is a fresh filtered list, so removals made by
                // Restore(paymentInfo) during the loop do not disturb the iteration.
                var payments = _paymentStorage.GetPayments(userDbId);
                var retry = false;
                foreach (var paymentInfo in payments)
                {
                    await Restore(paymentInfo);

                    // Any purchase left short of Confirmed, including one that failed its status
                    // check, marks the whole pass for a retry.
                    if (paymentInfo.Status != PaymentStatusV2.Confirmed)
                    {
                        retry = true;
                    }
                }

                if (retry)
                {
                    // Not awaited: the retry first waits 30 seconds, so by the time it calls
                    // Restore this pass has released the semaphore.
                    RetryRestoreAsync(userDbId);
                }
            }
            finally
            {
                _restoreSemaphoreSlim.Release();
            }
        }

        public override event Action Purchased;

        protected override async Task<PaymentInfo> CreateTransaction(ProductType productType,
            CurrencyInfoBase currencyInfo, TransactionSource transactionSource, PaymentType paymentType, DeviceInfo.ClientType clientType, long userDbId, ulong? tranFunnellId)
        {
            // The check-out event is logged before validation, so it fires even when currencyInfo
            // is missing.
            _socialService.LogFBEvent("Initiated check out");
            if (currencyInfo == null)
            {
                return new PaymentInfo {Error = PaymentError.CurrencyInfoIsNull};
            }
            if (string.IsNullOrEmpty(currencyInfo.productName))
            {
                return new PaymentInfo {Error = PaymentError.CurrencyInfoProductNameMissing};
            }

            long transactionId;
            try
            {
                var response =
                    await
                        _lobbyService.CreateTransactionAsync(transactionSource, currencyInfo.optionId, paymentType, clientType,
                            tranFunnellId);
                // The server transaction id becomes the key for every later status check and for
                // finding the purchase in storage.
                transactionId = response.transactionId;
                _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostTransactionCreatedEvent(transactionId, false);
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Create transaction error for product '{0}'.", currencyInfo.productName), e);
                // An exception from the lobby call or from the analytics writer ends the attempt
                // with CreateTransactionError, with the exception type and message as the
                // description.
                return new PaymentInfo {Error = PaymentError.CreateTransactionError, ErrorDescription = string.Format("{0}: {1}", e.GetType().FullName, e.Message)};
            }

            // Product name, transaction id and user id set here are the three values storage
            // matches on when removing this purchase.
            return new PaymentInfo {ProductType = productType, TransactionId = transactionId, ProductName = currencyInfo.productName, UserDbId =userDbId};
        }

        protected override async Task<PaymentInfo> PrepareToBuy(PaymentInfo paymentInfo)
        {
            var transactionStatus = await GetTransactionStatus(paymentInfo);
            // GetTransactionStatus reports problems through paymentInfo.Error and may return null,
            // so Error is checked before the response is used.
            if (paymentInfo.Error != PaymentError.None)
            {
                return paymentInfo;
            }

            paymentInfo.Status = PaymentStatusV2.Created;
            // The invariant culture keeps the decimal separator independent of device locale, e.g.
            // a cost of 4.99 becomes "4.99".
            paymentInfo.ProductCost = transactionStatus.currencyInfo.cost.ToString(System.Globalization.CultureInfo.InvariantCulture);
            paymentInfo.CurrencyInfo = transactionStatus.currencyInfo;

            // A product the store still reports as owned is consumed first; a failure in that
            // check is logged and ignored.
            await EnsureConsumed(paymentInfo);

            return paymentInfo;
        }

        protected override async Task<PaymentInfo> PurchaseItem(PaymentInfo paymentInfo, ulong? tranFunnellId)
        {
            await Purchase(paymentInfo);
            // The provider dialog outcome is posted whatever the status, including cancel or
            // failure.
            _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostProviderBuyDialogUserActionEvent(paymentInfo.Status, false);
            if (paymentInfo.Status != PaymentStatusV2.Purchased)
            {
                return paymentInfo;
            }
            // Listeners fire only after the store purchase reached Purchased, by which point
            // Purchase has also tried to save it to storage.
            Purchased?.Invoke();
            return paymentInfo;
        }

        protected override async Task<PaymentInfo> Confirmation(PaymentInfo paymentInfo)
        {
            await Confirm(paymentInfo);
            // Consume is attempted whether or not Confirm succeeded; its failures are only logged
            // and do not change Status.
            await Consume(paymentInfo);

            if (paymentInfo.Status != PaymentStatusV2.Confirmed)
            {
                // An unconfirmed purchase stays in storage and a background restore pass for the
                // user is scheduled 30 seconds later.
                RetryRestoreAsync(paymentInfo.UserDbId);
                return paymentInfo;
            }

            _eventAggregator.SendMessageAsync(new SaleEvent(paymentInfo.CurrencyInfo, paymentInfo));
            return paymentInfo;
        }

        protected override async Task<PaymentInfo> CheckTransaction(PaymentInfo paymentInfo)
        {
            // CheckTransactionCompleted only moves Status to Completed when the server says so and
            // never sets Error, so this step cannot fail the payment.
            await CheckTransactionCompleted(paymentInfo);

            return paymentInfo;
        }

        protected override void HandleError(PaymentInfo paymentInfo, ulong? tranFunnellId)
        {
            // Only posts the failure to analytics; storage is not touched here.
            _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostPaymentFailedEvent(paymentInfo, false);
        }

        /// <summary>
        /// async void, so callers continue at once; it waits PURCHASE_RESTORE_PERIOD and then
        /// starts a fresh Restore pass for the user.
        /// </summary>
        private async void RetryRestoreAsync(long userDbId)
        {
            await Task.Delay(PURCHASE_RESTORE_PERIOD);
            await Restore(userDbId);
        }

        private async Task Restore(PaymentInfo paymentInfo)
        {
            // Error and description from an earlier attempt are cleared so the checks below see
            // only this pass's outcome.
            paymentInfo.Error = PaymentError.None;
            paymentInfo.ErrorDescription = null;

            var response = await GetTransactionStatus(paymentInfo);
            if (paymentInfo.Error != PaymentError.None)
            {
                // The failed-restore event carries no currency info here, and only a Failed server
                // transaction may be forgotten; other errors leave the purchase stored for the
                // next pass.
                _eventAggregator.SendMessageAsync(new PurchaseRestoreFailedEvent(null, paymentInfo));
                ForgetPurchaseIfUnrecoverable(paymentInfo);
                return;
            }

            await Confirm(paymentInfo);
            await Consume(paymentInfo);

            // If Confirm failed the purchase is still in storage, so a later pass tries it again.
            if (paymentInfo.Status != PaymentStatusV2.Confirmed)
            {
                _eventAggregator.SendMessageAsync(new PurchaseRestoreFailedEvent(response.currencyInfo, paymentInfo));
                return;
            }

            // Completion is checked only after confirmation, and its outcome does not affect the
            // restored event.
            await CheckTransactionCompleted(paymentInfo);

            _eventAggregator.SendMessageAsync(new PurchaseRestoredEvent(response.currencyInfo, paymentInfo));
        }

        private async Task<TransactionStatusResponse> GetTransactionStatus(PaymentInfo paymentInfo)
        {

            // A zero transaction id is treated as invalid without asking the lobby; the null
            // return is why callers read Error first.
            if (paymentInfo.TransactionId == 0)
            {
                paymentInfo.Error = PaymentError.InvalidTransactionId;
                return null;
            }

            TransactionStatusResponse response;
            try
            {
                response = await _lobbyService.GetTransactionStatusAsync(paymentInfo.TransactionId);
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Get transaction status error for product '{0}'.", paymentInfo.ProductName), e);
                paymentInfo.Error = PaymentError.GetTransactionStatusError;
                paymentInfo.ErrorDescription = string.Format("{0}: {1}", e.GetType().FullName, e.Message);
                return null;
            }

            // The server status is recorded before validation so ForgetPurchaseIfUnrecoverable can
            // later see a Failed transaction.
            paymentInfo.TransactionStatus = response.TransactionStatus;
            // Only an InProgress transaction is usable; Completed or Failed both give
            // InvalidTransactionState, and the product name is compared only after this passes.
            if (response.TransactionStatus != TransactionStatus.InProgress)
            {
                paymentInfo.Error = PaymentError.InvalidTransactionState;
                paymentInfo.ErrorDescription = string.Format("TransactionStatus = {0}", response.TransactionStatus);
            }
            else if (paymentInfo.ProductName != response.currencyInfo.productName)
            {
                Log.Error(string.Format("Transaction product is invalid. It should be '{0}', but it is '{1}'",
                    paymentInfo.ProductName, response.currencyInfo.productName));
                paymentInfo.Error = PaymentError.InvalidTransactionProduct;
                paymentInfo.ErrorDescription = string.Format("TransactionProductName = {0}",
                    response.currencyInfo.productName);
            }

            return response;
        }

        private async Task EnsureConsumed(PaymentInfo paymentInfo)
        {
            var alreadyPurchased = false;
            try
            {
                // If IsPurchased throws, alreadyPurchased stays false and nothing is consumed.
                alreadyPurchased = await _purchaseService.IsPurchased(paymentInfo);
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Call to IsProductPurchased failed with exception."), e);
            }

            if (alreadyPurchased)
            {
                await Consume(paymentInfo);
            }
        }

        private async Task Purchase(PaymentInfo paymentInfo)
        {
            try
            {
                await _purchaseService.Purchase(paymentInfo);
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Purchase failed with exception."), e);
                // An exception becomes PurchaseFailedWithException; Status is whatever the
                // purchase service left, and the checks below read it.
                paymentInfo.Error = PaymentError.PurchaseFailedWithException;
                paymentInfo.ErrorDescription = string.Format("{0}: {1}", e.GetType().FullName, e.Message);
            }

            if (paymentInfo.Status == PaymentStatusV2.Purchased)
            {
                try
                {
                    // Saving the purchase lets a later Restore confirm it if this flow does not; a
                    // storage failure is only logged.
                    _paymentStorage.AddPurchase(paymentInfo);
                }
                catch (Exception e)
                {
                    Log.Warn(string.Format("Failed to store payment info in storage. Purchase may be lost."), e);
                }
            }
            else if (paymentInfo.Status == PaymentStatusV2.UserCanceled)
            {
                _socialService.LogFBEvent("Purchase Canceled");
            }

            // When the store reports an earlier purchase still unconsumed, its cache is refreshed
            // and that product consumed, but this attempt keeps its error.
            if (paymentInfo.Error == PaymentError.PrevPurchaseNotConsumed)
            {
                await _purchaseService.UpdateCache();
                await EnsureConsumed(paymentInfo);
            }
        }

        private async Task Confirm(PaymentInfo paymentInfo)
        {
            try
            {
                // Validation data comes from the store purchase: true moves Status to Confirmed,
                // false sets ConfirmFailed and an exception sets ConfirmFailedWithException.
                var verified = await _purchaseValidator.ConfirmPayment(_purchaseService.GetVerificationData(paymentInfo));
                if (verified)
                {
                    paymentInfo.Status = PaymentStatusV2.Confirmed;
                }
                else
                {
                    paymentInfo.Error = PaymentError.ConfirmFailed;
                }
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Call to VerifyPurchase failed with exception."), e);
                paymentInfo.Error = PaymentError.ConfirmFailedWithException;
                paymentInfo.ErrorDescription = string.Format("{0}: {1}", e.GetType().FullName, e.Message);
            }

            // A confirmed purchase no longer needs restoring, so it leaves storage here; a failure
            // to remove it is only logged.
            if (paymentInfo.Status == PaymentStatusV2.Confirmed)
            {
                RemovePurchaseSafe(paymentInfo);
            }
        }

        private async Task Consume(PaymentInfo paymentInfo)
        {
            try
            {
                var consumed = await _purchaseService.Consume(paymentInfo);
                // Consume failures only log; they never set Error or change Status.
                if (!consumed)
                {
                    Log.Error(string.Format("Failed to consume product '{0}'.", paymentInfo.ProductName));
                }
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Call to ConsumePurchase failed with exception."), e);
            }
        }

        private async Task CheckTransactionCompleted(PaymentInfo paymentInfo)
        {
            try
            {
                // Unlike GetTransactionStatus, this call does not compare the product and leaves
                // Error untouched.
                var response = await _lobbyService.GetTransactionStatusAsync(paymentInfo.TransactionId);
                if (response.TransactionStatus == TransactionStatus.Completed)
                {
                    paymentInfo.Status = PaymentStatusV2.Completed;
                }
                else
                {
                    Log.Warn(String.Format(
                        "Transaction status is invalid error for product '{0}'. It should be TransactionStatus.Completed, but it is TransactionStatus.{1}",
                        paymentInfo.ProductName, response.TransactionStatus));
                }
            }
            catch (Exception e)
            {
                Log.Warn(
                    string.Format(
                        "Get transaction status error for product '{0}'. Not critical because it is after successful purchase.",
                        paymentInfo.ProductName), e);
            }
        }

        private void ForgetPurchaseIfUnrecoverable(PaymentInfo paymentInfo)
        {
            // Only a server transaction in Failed state can be forgotten; any other state keeps
            // the purchase stored for further restores.
            if (paymentInfo.TransactionStatus == TransactionStatus.Failed)
            {
                SetTransactionDateIfMissed(paymentInfo);
                // Ticks since the first failed restore stamped the date; e.g. stamped on day 0, a
                // restore on day 15 removes the purchase while one on day 10 keeps it.
                if (DateTime.UtcNow.Ticks - paymentInfo.TransactionDate > _forgetFailedPurchasePeriod.Ticks)
                {
                    RemovePurchaseSafe(paymentInfo);
                }
            }
        }

        private void SetTransactionDateIfMissed(PaymentInfo paymentInfo)
        {
            if (paymentInfo.TransactionDate == 0)
            {
                try
                {
                    // The stored entry is removed and added back so that the saved list carries
                    // the new date stamp.
                    _paymentStorage.RemovePurchase(paymentInfo);
                    paymentInfo.TransactionDate = DateTime.UtcNow.Ticks;
                    _paymentStorage.AddPurchase(paymentInfo);
                }
                catch (Exception e)
                {
                    Log.Warn(
                        string.Format(
                            "Failed to update payment info from storage {0}. Purchase may falsely report to be lost on restore.",
                            paymentInfo), e);
                }
            }
        }

        /// <summary>
        /// Used after confirmation and for expired failed purchases; a storage error is logged so
        /// the payment flow goes on.
        /// </summary>
        private void RemovePurchaseSafe(PaymentInfo paymentInfo)
        {
            try
            {
                _paymentStorage.RemovePurchase(paymentInfo);
            }
            catch (Exception e)
            {
                Log.Warn(
                    string.Format(
                        "Failed to remove payment info from storage '{0}'. Purchase may falsely report to be lost on restore.",
                        paymentInfo), e);
            }
        }
    }
}
