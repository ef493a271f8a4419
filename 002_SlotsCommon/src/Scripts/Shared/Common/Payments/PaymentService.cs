/*
 * Runs an in-app product purchase against a lobby server transaction and a platform purchase
 * service, and recovers purchases that were paid for but not yet confirmed. The public Buy creates
 * a server transaction. The private Buy then checks that the transaction is in progress for the
 * same product, clears any owned copy, purchases, stores the payment, confirms it with the
 * validator, consumes it and checks that the server reports the transaction completed. Restore
 * replays confirm and consume for every stored payment of a user, one pass at a time, and
 * schedules another pass after a delay when any payment stays unconfirmed. Progress and failures
 * are mostly recorded on the shared PaymentInfo (Status, Error, ErrorDescription) rather than
 * thrown, and each step reads them to decide whether to go on.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Events;
using System.Linq;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Payments
{
    public class PaymentService
    {
        /// <summary>
        /// 30*1000 milliseconds, the wait RetryRestoreAsync makes before running another restore
        /// pass.
        /// </summary>
        private const int PurchaseRestorePeriod = 30*1000;
        // 30 sec

        private readonly LobbyService _lobbyService;
        private readonly PurchaseValidator _purchaseValidator;
        private readonly PaymentStorage _paymentStorage;
        private readonly IPurchaseService _purchaseService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISocialService _socialService;
        /// <summary>
        /// Initial count of 1 lets only one Restore(userDbId) pass run at a time; concurrent
        /// callers, including scheduled retries, wait their turn.
        /// </summary>
        private readonly SemaphoreSlim _restoreSemaphoreSlim = new SemaphoreSlim(1);

        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Raised once the platform purchase reports Purchased and before server confirmation, so
        /// subscribers are notified even if Confirm then fails.
        /// </summary>
        public event Action Purchased;

        public PaymentService(LobbyService lobbyService, PurchaseValidator purchaseValidator, PaymentStorage paymentStorage, IPurchaseService purchaseService, IEventAggregator eventAggregator, ISocialService socialService)
        {
            _lobbyService = lobbyService;
            _purchaseValidator = purchaseValidator;
            _paymentStorage = paymentStorage;
            _purchaseService = purchaseService;
            _eventAggregator = eventAggregator;
            _socialService = socialService;
        }

        /// <summary>
        /// Restore calls this on every pass and skips the stored payments when it returns false.
        /// </summary>
        public Task<bool> Initialize()
        {
            return _purchaseService.Initialize();
        }

        /// <summary>
        /// Logs the check-out event before any validation, so even a null cost is logged. Failures
        /// come back as a PaymentInfo with Error set instead of an exception.
        /// </summary>
        public virtual async Task<PaymentInfo> Buy(
            ProductType productType,
            CurrencyInfoBase cost,
            TransactionSource transactionSource,
            PaymentType paymentType,
            ClientType clientType,
            long userDbId)
        {
            _socialService.LogFBEvent("Initiated check out");
            if (cost == null)
            {
                return new PaymentInfo { Error = PaymentError.CurrencyInfoIsNull };
            }

            if (string.IsNullOrEmpty(cost.productName))
            {
                return new PaymentInfo { Error = PaymentError.CurrencyInfoProductNameMissing };
            }

            long transactionId;
            BuyCoinsResponse response;
            // Any exception from creating the transaction becomes CreateTransactionError, with the
            // exception type name and message as the description.
            try
            {
                response = await _lobbyService.CreateTransactionAsync(
                    transactionSource,
                    cost.optionId,
                    paymentType,
                    clientType);

                transactionId = response.transactionId;
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Create transaction error for product '{0}'.", cost.productName), ex);
                return new PaymentInfo
                {
                    Error = PaymentError.CreateTransactionError,
                    ErrorDescription = string.Format("{0}: {1}", ex.GetType().FullName, ex.Message)
                };
            }

            var paymentInfo = await Buy(productType, transactionId, cost.productName, userDbId);
            return paymentInfo;
        }

        /// <summary>
        /// The returned PaymentInfo carries the final Status and Error, so callers inspect it
        /// rather than catching exceptions.
        /// </summary>
        public async Task<PaymentInfo> Buy(ProductType productType, long transactionId, string productName, long userDbId)
        {
            var paymentInfo = new PaymentInfo
            {
                TransactionId = transactionId,
                UserDbId = userDbId,
                ProductName = productName,
                ProductType = productType
            };

            await Buy(paymentInfo);

            return paymentInfo;
        }

        /// <summary>
        /// True when storage holds at least one payment for the user, meaning Purchase stored it
        /// and Confirm has not yet removed it.
        /// </summary>
        public bool IsNeedRestore(long userDbId)
        {
            return _paymentStorage.GetPayments(userDbId).Count > 0;
        }

        public async Task Restore(long userDbId)
        {
            await _restoreSemaphoreSlim.WaitAsync();

            try
            {
                // Stays false when Initialize returns false, so a failed initialization schedules
                // no retry.
                var retryNeeded = false;

                var initializeSuccess = await Initialize();

                if (initializeSuccess)
                {
                    var paymentInfos = _paymentStorage.GetPayments(userDbId);

                    foreach (var paymentInfo in paymentInfos)
                    {
                        // Payments are restored one after another, each awaited before the next.
                        await Restore(paymentInfo);

                        if (paymentInfo.Status != PaymentStatusV2.Confirmed)
                        {
                            retryNeeded = true;
                        }
                    }
                }

                if (retryNeeded)
                {
                    // Not awaited: the retry only starts its delay here, so the finally below
                    // releases the semaphore, and the later pass waits on it like any other
                    // caller.
                    RetryRestoreAsync(userDbId);
                }
            }
            finally
            {
                _restoreSemaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Started without being awaited by callers; waits PurchaseRestorePeriod, then runs a full
        /// Restore for the user.
        /// </summary>
        private async void RetryRestoreAsync(long userDbId)
        {
            await Task.Delay(PurchaseRestorePeriod);

            await Restore(userDbId);
        }

        private async Task Buy(PaymentInfo paymentInfo)
        {
            var transactionStatus = await GetTransactionStatus(paymentInfo);

            // GetTransactionStatus returns null when the transaction id is 0 or the lobby call
            // throws, so this check must come before currencyInfo is read.
            if (paymentInfo.Error != PaymentError.None)
            {
                return;
            }

            paymentInfo.Status = PaymentStatusV2.Created;
            // Formatted with the invariant culture, so a cost of 4.99 is stored as "4.99" rather
            // than "4,99" under a comma-decimal culture.
            paymentInfo.ProductCost = transactionStatus.currencyInfo.cost.ToString(CultureInfo.InvariantCulture);

            // Consumes an already-owned copy of the product before the new purchase is started.
            await EnsureConsumed(paymentInfo);

            await Purchase(paymentInfo);

            // Only a Purchased status goes on; cancellation or failure set by the purchase service
            // ends the flow here.
            if (paymentInfo.Status != PaymentStatusV2.Purchased)
            {
                return;
            }

            if (Purchased != null)
                Purchased();

            await Confirm(paymentInfo);

            await Consume(paymentInfo);

            // An unconfirmed payment is still in storage from Purchase, so the retry pass 30
            // seconds later finds it and runs Restore on it.
            if (paymentInfo.Status != PaymentStatusV2.Confirmed)
            {
                RetryRestoreAsync(paymentInfo.UserDbId);
                return; // retry restore flow needed. return;
            }

            // The sale event is sent only after server confirmation.
            _eventAggregator.SendMessage(new SaleEvent(transactionStatus.currencyInfo, paymentInfo));

            await CheckTransactionCompleted(paymentInfo);
        }

        /// <summary>
        /// Skips the purchase step and goes straight to confirm and consume using the stored
        /// payment data.
        /// </summary>
        private async Task Restore(PaymentInfo paymentInfo)
        {
            // A stored PaymentInfo may still carry an error from an earlier attempt, and
            // GetTransactionStatus only sets errors and never clears them.
            paymentInfo.Error = PaymentError.None;
            paymentInfo.ErrorDescription = null;

            var transactionStatus = await GetTransactionStatus(paymentInfo);

            if (paymentInfo.Error != PaymentError.None)
            {
                // Currency info is null here because the status response may be null.
                _eventAggregator.SendMessage(new PurchaseRestoreFailedEvent(null, paymentInfo));
                ForgetPurchaseIfUnrecoverable(paymentInfo);
                return;
            }

            await Confirm(paymentInfo);

            await Consume(paymentInfo);

            if (paymentInfo.Status != PaymentStatusV2.Confirmed)
            {
                _eventAggregator.SendMessage(new PurchaseRestoreFailedEvent(transactionStatus.currencyInfo, paymentInfo));
                return;
            }

            await CheckTransactionCompleted(paymentInfo);

            _eventAggregator.SendMessage(new PurchaseRestoredEvent(transactionStatus.currencyInfo, paymentInfo));
        }

        /// <summary>
        /// Returns null only for transaction id 0 (no server call) or a failed lobby call. A
        /// response with the wrong state or product is still returned, with Error set.
        /// </summary>
        private async Task<TransactionStatusResponse> GetTransactionStatus(PaymentInfo paymentInfo)
        {
            if (paymentInfo.TransactionId == 0)
            {
                paymentInfo.Error = PaymentError.InvalidTransactionId;
                return null;
            }
            TransactionStatusResponse transactionStatus;
            try
            {
                transactionStatus = await _lobbyService.GetTransactionStatusAsync(paymentInfo.TransactionId);
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Get transaction status error for product '{0}'.", paymentInfo.ProductName), ex);
                paymentInfo.Error = PaymentError.GetTransactionStatusError;
                paymentInfo.ErrorDescription = string.Format("{0}: {1}", ex.GetType().FullName, ex.Message);
                return null;
            }

            // Only InProgress is accepted; for example, a Completed transaction gets
            // InvalidTransactionState with the description "TransactionStatus = Completed". The
            // product name must also equal the one the payment was made for.
            if (transactionStatus.TransactionStatus != Lobby.Model.Payments.TransactionStatus.InProgress)
            {
                paymentInfo.Error = PaymentError.InvalidTransactionState;
                paymentInfo.ErrorDescription = string.Format("TransactionStatus = {0}", transactionStatus.TransactionStatus);
            }
            else if (paymentInfo.ProductName != transactionStatus.currencyInfo.productName)
            {
                Log.Error(string.Format("Transaction product is invalid. It should be '{0}', but it is '{1}'", paymentInfo.ProductName, transactionStatus.currencyInfo.productName));
                paymentInfo.Error = PaymentError.InvalidTransactionProduct;
                paymentInfo.ErrorDescription = string.Format("TransactionProductName = {0}", transactionStatus.currencyInfo.productName);
            }
            return transactionStatus;
        }

        /// <summary>
        /// If IsPurchased throws, the product is treated as not owned and the exception is only
        /// logged. The debugger break happens only with a debugger attached.
        /// </summary>
        private async Task EnsureConsumed(PaymentInfo paymentInfo)
        {
            var isProductExisted = false;
            try
            {
                isProductExisted = await _purchaseService.IsPurchased(paymentInfo);
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Call to IsProductPurchased failed with exception."), ex);
            }
            if (isProductExisted)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                await Consume(paymentInfo);
            }
        }

        /// <summary>
        /// The purchase service sets Status; exceptions become PurchaseFailedWithException. The
        /// payment is stored only when Purchased, and a storage failure is logged as a warning
        /// without stopping the flow.
        /// </summary>
        private async Task Purchase(PaymentInfo paymentInfo)
        {
            try
            {
                await _purchaseService.Purchase(paymentInfo);
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Purchase failed with exception."), ex);
                paymentInfo.Error = PaymentError.PurchaseFailedWithException;
                paymentInfo.ErrorDescription = string.Format("{0}: {1}", ex.GetType().FullName, ex.Message);
            }

            if (paymentInfo.Status == PaymentStatusV2.Purchased)
            {
                try
                {
                    _paymentStorage.AddPurchase(paymentInfo);
                }
                catch (Exception ex)
                {
                    Log.WarnException(string.Format("Failed to store payment info in storage. Purchase may be lost."), ex);
                }
            }
            else if (paymentInfo.Status == PaymentStatusV2.UserCanceled){
              _socialService.LogFBEvent("Purchase Canceled");
            }
        }

        /// <summary>
        /// Sends the purchase service's verification data to the validator. True sets Confirmed;
        /// false sets ConfirmFailed with no description.
        /// </summary>
        private async Task Confirm(PaymentInfo paymentInfo)
        {
            bool confirmed;
            try
            {
                confirmed = await
                _purchaseValidator.ConfirmPayment(_purchaseService.GetVerificationData (paymentInfo));

                if (confirmed)
                {
                    paymentInfo.Status = PaymentStatusV2.Confirmed;
                }
                else
                {
                    paymentInfo.Error = PaymentError.ConfirmFailed;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Call to VerifyPurchase failed with exception."), ex);
                paymentInfo.Error = PaymentError.ConfirmFailedWithException;
                paymentInfo.ErrorDescription = string.Format("{0}: {1}", ex.GetType().FullName, ex.Message);
            }

            // The payment leaves storage only once Confirmed, so any failed confirmation stays
            // there for Restore.
            if (paymentInfo.Status == PaymentStatusV2.Confirmed)
            {
                try
                {
                    _paymentStorage.RemovePurchase(paymentInfo);
                }
                catch (Exception ex)
                {
                    Log.WarnException(string.Format("Failed to remove payment info from storage. "
                                                    + "Purchase may falsely report to be lost on restore."), ex);
                }
            }
        }

        /// <summary>
        /// The outcome is only logged. Status and Error are never changed here, so the result of
        /// Buy or Restore depends on Confirm alone.
        /// </summary>
        private async Task Consume(PaymentInfo paymentInfo)
        {
            try
            {
                var consumeSuccess = await _purchaseService.Consume(paymentInfo);

                if (!consumeSuccess)
                {
                    Log.Error(string.Format("Failed to consume product '{0}'.", paymentInfo.ProductName));
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Call to ConsumePurchase failed with exception."), ex);
            }
        }

        /// <summary>
        /// Makes a second lobby status read after confirmation. A Completed transaction raises
        /// Status from Confirmed to Completed; any other state or an exception only logs a warning
        /// and leaves Status as Confirmed.
        /// </summary>
        private async Task CheckTransactionCompleted(PaymentInfo paymentInfo)
        {
            try
            {
                var transactionStatus = await _lobbyService.GetTransactionStatusAsync(paymentInfo.TransactionId);

                if (transactionStatus.TransactionStatus == Slots.Common.Lobby.Model.Payments.TransactionStatus.Completed)
                {
                    paymentInfo.Status = PaymentStatusV2.Completed;
                }
                else
                {
                    Log.Warn(string.Format("Transaction status is invalid error for product '{0}'. It should be TransactionStatus.Completed, but it is TransactionStatus.{1}",
                                           paymentInfo.ProductName,
                                           transactionStatus.TransactionStatus));
                }
            }
            catch (Exception ex)
            {
                // Not critical because it is after successful purchase.
                Log.Warn(string.Format("Get transaction status error for product '{0}'. Not critical because it is after successful purchase.", paymentInfo.ProductName), ex);
            }
        }

        private void ForgetPurchaseIfUnrecoverable(PaymentInfo paymentInfo)
        {
        }
    }
}
