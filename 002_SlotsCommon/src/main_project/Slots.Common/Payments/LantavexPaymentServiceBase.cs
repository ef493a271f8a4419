/*
 * Takes a purchase from server-side transaction creation through a free, e-payment or store flow
 * to a PaymentInfo whose Status and Error callers inspect. The two public Buy overloads only log
 * and forward to a private Buy. That Buy calls CreateTransaction, which wraps the subclass's
 * CreateTransactionAsync, and then Buy(PaymentInfo), which picks the flow and maps the payment
 * outcome to statuses, errors and analytics events. A previous unconsumed purchase gets one
 * recovery run and one retry. The e-payment service is optional: the constructor, Restore and
 * Initialize check it for null, while the EPayment branches call it directly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using InAppPurchases;
using InAppPurchases.EPayments;
using InAppPurchases.IOS;
using Monosyne.Ext;
using Psf.Logging;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API.Model.InternalPurchase;
using Slots.Common.API.Model.Payments;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments.Abstract;
using Slots.Common.Payments.Model;
using Slots.Common.PaymentsV2;
using Slots.Common.PaymentsV2.NPS;
using PaymentExtra = Slots.Common.PaymentsV2.NPS.PaymentExtra;
using PaymentPageType = Slots.Common.API.Model.Payments.PaymentPageType;

namespace Slots.Common.Payments
{
    public abstract class LantavexPaymentServiceBase : PaymentsV2.ILantavexPaymentService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("LantavexPaymentServiceBase");

        /// <summary>
        /// Store payment service; it is always subscribed to and initialized, so it must not be
        /// null.
        /// </summary>
        private readonly IPaymentService<PaymentExtra> _paymentService;
        private readonly IPaymentService<PaymentExtra> _epaymentService;
        private readonly IPaymentVerifier<Purchase, PaymentExtra> _paymentVerifier;
        private readonly IEventStreamWritersFactory _esWritersFactory;
        private readonly ISocialService _socialService;
        private readonly IPaymentAwaiter _paymentAwaiter;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPaymentExtraPreparer _paymentExtraPreparer;
        private readonly IGameSession _gameSession;
        private readonly IBillingPaymentAwaiter _billingPaymentAwaiter;

        /// <summary>
        /// Set only by Initialize and read by IsInitialized; Buy does not check it.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Raised whenever either payment service reports a purchase, whether through Buy or
        /// through recovery.
        /// </summary>
        public event Action Purchased;

        public LantavexPaymentServiceBase(
            IPaymentService<PaymentExtra> paymentService,
            IPaymentService<PaymentExtra> epaymentService,
            IPaymentVerifier<Purchase, PaymentExtra> paymentVerifier,
            IEventStreamWritersFactory esWritersFactory,
            ISocialService socialService,
            IPaymentAwaiter paymentAwaiter,
            IEventAggregator eventAggregator,
            IPaymentExtraPreparer paymentExtraPreparer,
            IGameSession gameSession,
            IBillingPaymentAwaiter billingPaymentAwaiter
        )
        {
            _paymentService = paymentService;
            _paymentVerifier = paymentVerifier;
            _epaymentService = epaymentService;
            _esWritersFactory = esWritersFactory;
            _socialService = socialService;
            _paymentAwaiter = paymentAwaiter;
            _eventAggregator = eventAggregator;
            _paymentExtraPreparer = paymentExtraPreparer;
            _gameSession = gameSession;
            _billingPaymentAwaiter = billingPaymentAwaiter;
            this._epaymentService = epaymentService;

            // Purchased and PurchaseRecoverFailed share one handler for both services.
            // PurchaseRecovered differs: the e-payment handler also sends an EPaymentCompleteEvent
            // before posting the recovered event.
            _paymentService.Purchased += OnPaymentServicePurchased;
            _paymentService.PurchaseRecoverFailed += OnPaymentServicePurchaseRecoverFailed;
            _paymentService.PurchaseRecovered += OnPaymentServicePurchaseRecovered;

            if(this._epaymentService != null)
            {
                Log.Error("EPayment - not null");
                this._epaymentService.Purchased += OnPaymentServicePurchased;
                this._epaymentService.PurchaseRecoverFailed += OnPaymentServicePurchaseRecoverFailed;
                this._epaymentService.PurchaseRecovered += OnEPaymentServicePurchaseRecovered;
            }
        }

        /// <summary>
        /// Differs from the next overload only in the enum used for the trace line; paymentType is
        /// not passed on and does not affect the purchase.
        /// </summary>
        public async Task<PaymentsV2.PaymentInfo> Buy(PaymentsV2.ProductType productType, int paymentPageId,
            CurrencyInfoBase currencyInfo, TransactionSource transactionSource,
            PaymentPageType paymentType, long userDbId, string tranFunnelId,
            BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            Log.Trace($"Payment/{paymentType.String()}/STARTED: ProductName = {currencyInfo.productName}");
            return await Buy(
                productType,
                paymentPageId,
                currencyInfo,
                userDbId,
                tranFunnelId,
                transactionSource,
                billingPaymentMethod);
        }

        public async Task<PaymentsV2.PaymentInfo> Buy(PaymentsV2.ProductType productType, int paymentPageId,
            CurrencyInfoBase currencyInfo, TransactionSource transactionSource,
            PaymentType paymentType, long userDbId, string tranFunnelId,
            BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            Log.Trace($"Payment/{paymentType}/STARTED: ProductName = {currencyInfo.productName}");
            return await Buy(
                productType,
                paymentPageId,
                currencyInfo,
                userDbId,
                tranFunnelId,
                transactionSource,
                billingPaymentMethod);
        }

        private void OnPaymentServicePurchased(IPayment<PaymentExtra> payment)
        {
            Purchased?.Invoke();
        }

        private void OnPaymentServicePurchaseRecovered(IPayment<PaymentExtra> payment)
        {
            // Recovered payments come outside a Buy call, so the writer is created with no funnel
            // id.
            var paymentWriter = _esWritersFactory.CreatePaymentsWriter(null);
            paymentWriter.PostPaymentRecoveredEvent(payment);
        }
        private void OnEPaymentServicePurchaseRecovered(IPayment<PaymentExtra> payment)
        {
            // Reads payment.Purchase and payment.Extra without null checks, unlike the
            // recover-failed handler.
            this._eventAggregator.SendMessageAsync<EPaymentCompleteEvent>(new EPaymentCompleteEvent(payment.Purchase.Status, payment.VerifyStatus, payment.Extra.TransactionId));

            OnPaymentServicePurchaseRecovered(payment);
        }

        private void OnPaymentServicePurchaseRecoverFailed(IPayment<PaymentExtra> payment)
        {
            // A null payment or Extra is ignored: no event is posted and no message is sent.
            if (payment?.Extra != null)
            {
                var paymentWriter = _esWritersFactory.CreatePaymentsWriter(null);
                paymentWriter.PostPaymentRecoveryFailEvent(payment);
                // The restore-failed message carries a PaymentInfo with only ProductType set,
                // taken from the payment's Extra.
                _eventAggregator.SendMessage(new PurchaseRestoreFailedEvent(null,
                    new PaymentsV2.PaymentInfo
                    {
                        ProductType = payment.Extra.ProductType
                    }));
            }
        }

        public bool IsNeedRestore(long userDbId)
        {
            return true;
        }

        /// <summary>
        /// Runs recovery on the e-payment service, if present, and the store service at the same
        /// time. The returned task completes when both have finished and faults if either faults.
        /// CancellationToken.None means the runs cannot be cancelled from here.
        /// </summary>
        public Task Restore(long userDbId)
        {
            var tasks = new List<Task>();

            if(_epaymentService != null)
            {
                Log.Error("EPayment - recovery");
                tasks.Add(this._epaymentService.RunRecovery(CancellationToken.None));
            }

            tasks.Add(_paymentService.RunRecovery(CancellationToken.None));
            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// The e-payment service is initialized first. Because of the &amp;&amp;, a failed
        /// e-payment init leaves the result false without calling the store service's Initialize.
        /// Without an e-payment service only the store result counts, and the logged epayinit stays
        /// false.
        /// </summary>
        public async Task<bool> Initialize()
        {
            bool epayinit = false;

            if (_epaymentService != null)
            {
                epayinit = await _epaymentService.Initialize();
                _isInitialized = epayinit && await _paymentService.Initialize();
            }
            else
            {
                _isInitialized = await _paymentService.Initialize();
            }

            Log.Error($"EPayment - init result {epayinit}, combined {_isInitialized}");

            return _isInitialized;
        }

        public bool IsInitialized()
        {
            return _isInitialized;
        }

        /// <summary>
        /// Subclasses create the server transaction. An empty TransactionId in the result is
        /// treated as failure, and a non-empty one must parse as a long.
        /// </summary>
        protected abstract Task<CreateTransactionResult> CreateTransactionAsync(
            long paymentPageId, long paymentOptionId, long pageAttributeId, TransactionSource transactionSource, string tranFunnelId, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default);

        /// <summary>
        /// The retry after recovery happens at most once, and its result is returned whatever its
        /// error. It reuses the same paymentInfo, so no new server transaction is created.
        /// </summary>
        private async Task<PaymentsV2.PaymentInfo> Buy(PaymentsV2.ProductType productType, int paymentPageId,
            CurrencyInfoBase currencyInfo, long userDbId, string tranFunnelId,
            TransactionSource transactionSource, BillingPaymentMethod billingPaymentMethod)
        {
            var paymentInfo = await CreateTransaction(
            productType, paymentPageId, currencyInfo, transactionSource, userDbId, tranFunnelId, billingPaymentMethod);

            // Creation errors return at once; no purchase is started.
            if (paymentInfo.Error != PaymentsV2.PaymentError.None)
            {
                return paymentInfo;
            }

            var resultPaymentInfo = await Buy(paymentInfo, tranFunnelId, billingPaymentMethod);
            if (resultPaymentInfo.Error == PaymentsV2.PaymentError.PrevPurchaseNotConsumed)
            {
                // Recovery runs on the service that matches the chosen billing method, so the
                // unconsumed purchase is cleared on the same service before the retry.
                if(billingPaymentMethod == BillingPaymentMethod.EPayment)
                {
                    await _epaymentService.RunRecovery(CancellationToken.None);
                }
                else
                {
                    await _paymentService.RunRecovery(CancellationToken.None);
                }
                
                resultPaymentInfo = await Buy(paymentInfo, tranFunnelId, billingPaymentMethod);
            }

            return resultPaymentInfo;
        }

        protected async Task<PaymentsV2.PaymentInfo> CreateTransaction(PaymentsV2.ProductType productType, int paymentPageId,
            CurrencyInfoBase currencyInfo, TransactionSource transactionSource,
            long userDbId, string tranFunnelId, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            // Logged before the server call, so it fires even when creation fails.
            _socialService.LogFBEvent("Initiated check out");
            var paymentInfo = new PaymentsV2.PaymentInfo();
            try
            {
                var transactionResult = await CreateTransactionAsync(paymentPageId, currencyInfo.optionId, currencyInfo.pageAttributeId, transactionSource, tranFunnelId, billingPaymentMethod);
                // Failure here posts the failed event with TransactionId still at its default,
                // since no id has been parsed yet.
                if (string.IsNullOrEmpty(transactionResult.TransactionId))
                {
                    paymentInfo.Error = PaymentsV2.PaymentError.CreateTransactionError;
                    paymentInfo.ErrorDescription = "Unexpected create transaction result: " + transactionResult.Error;
                    _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostTransactionFailedEvent(paymentInfo.TransactionId);
                    Log.Error("Failed to create transaction: " + transactionResult.Error);
                    return paymentInfo;
                }

                paymentInfo.ProductType = productType;
                // Example: "12345" becomes 12345L. "abc" fails, and the ArgumentException thrown
                // below is caught by this method's own catch, which sets CreateTransactionError
                // with the description "System.ArgumentException: ...".
                if (long.TryParse(transactionResult.TransactionId, out var transactionId))
                {
                    paymentInfo.TransactionId = transactionId;
                }
                else
                {
                    Log.Error("Wrong transaction id format " + transactionResult.TransactionId);
                    throw new ArgumentException("TransactionId");
                }

                paymentInfo.ProductName = currencyInfo.productName;
                // Invariant culture keeps the decimal point fixed: a cost of 1.99 gives "1.99"
                // under any device locale.
                paymentInfo.ProductCost = currencyInfo.cost.ToString(System.Globalization.CultureInfo.InvariantCulture);
                paymentInfo.UserDbId = userDbId;
                paymentInfo.NativeOfferId = transactionResult.OfferId;
                paymentInfo.CurrencyInfo = currencyInfo;
                var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                paymentWriter.PostTransactionCreatedEvent(paymentInfo.TransactionId);
            }
            catch (Exception ex)
            {
                // Any exception, from the subclass call or the id parse, becomes a returned error
                // rather than a thrown one. Fields set before the throw, such as ProductType, stay
                // on the result.
                paymentInfo.Error = PaymentsV2.PaymentError.CreateTransactionError;
                paymentInfo.ErrorDescription = ex.GetType().FullName + ": " + ex.Message;
                var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                paymentWriter.PostTransactionFailedEvent(paymentInfo.TransactionId);
                Log.Error("Failed to create transaction", ex);
            }

            return paymentInfo;
        }

        /// <summary>
        /// Routes the purchase and translates the payment into paymentInfo, mutating and returning
        /// the same object except on the e-payment popup-cancel path. Each outcome posts one
        /// analytics event: success on verified purchases, otherwise failed.
        /// </summary>
        public async Task<PaymentsV2.PaymentInfo> Buy(PaymentsV2.PaymentInfo paymentInfo, string tranFunnelId, BillingPaymentMethod billingPaymentMethod = BillingPaymentMethod.Default)
        {
            // TransactionId and UserId are stored as strings; GameId is always null here.
            var extra = new PaymentExtra
            {
                ProductType = paymentInfo.ProductType,
                TransactionId = paymentInfo.TransactionId.ToString(),
                OfferId = paymentInfo.NativeOfferId,
                CurrencyId = paymentInfo.CurrencyId,
                GameId = null,
                UserId = paymentInfo.UserDbId.ToString(),
                TranFunnelId = tranFunnelId
            };

            // Prepared before the flow is chosen, so free, e-payment and store purchases all
            // receive the prepared extra.
            await _paymentExtraPreparer.PrepareAsync(extra, paymentInfo);

            Task<IPayment<PaymentExtra>> payTask;
            // The free-currency check comes first: a free option never goes through either payment
            // service, whatever billingPaymentMethod says.
            if (InternalPurchaseCurrencyUtil.IsFreeCurrency(paymentInfo.CurrencyId))
            {
                payTask = BuyFreeOption(extra);
            }
            else if (billingPaymentMethod == BillingPaymentMethod.EPayment)
            {
                // The `using` disposes the token source on every exit from this block, including
                // the early return below.
                using var waitingPopupTokenSource = new CancellationTokenSource();
                Log.Info("Opening webstore with correlation id " + extra.TransactionId);
                // Only the e-payment flow sets AppTransactionId, copying the server transaction
                // id.
                extra.AppTransactionId = extra.TransactionId;
                var  popupTask = _billingPaymentAwaiter.ShowWaitingPopupAsync(extra.TransactionId, waitingPopupTokenSource.Token);
                payTask = _epaymentService.Buy(paymentInfo.ProductName, extra);
                // Waits for whichever finishes first, the waiting popup or the purchase.
                await Task.WhenAny(popupTask, payTask);
                // The popup is checked first, so if both have completed the result is still
                // UserCanceled. This return skips the delay popup, the payment result handling and
                // all analytics events, and it is a new PaymentInfo, not the one passed in.
                if (popupTask.IsCompleted)
                {
                    return new PaymentsV2.PaymentInfo
                    {
                        Status = PaymentStatusV2.UserCanceled
                    };
                }

                // The completion event is sent only when the purchase finished before the popup
                // and returned a payment. The payment is still fully processed below.
                if (payTask.IsCompleted && payTask.Result != null)
                {
                    var completedPayment = payTask.Result;
                    _eventAggregator.SendMessageAsync<EPaymentCompleteEvent>(new EPaymentCompleteEvent(completedPayment.Purchase.Status, completedPayment.VerifyStatus, extra.TransactionId));
                }

                // Cancels the token given to ShowWaitingPopupAsync once the purchase has won the
                // race.
                waitingPopupTokenSource.Cancel();
            }
            else
            {
                payTask = _paymentService.Buy(paymentInfo.ProductName, extra);
            }

            // For every flow, the delay popup wraps the pay task before its result is read. The
            // next await only unwraps the already awaited task.
            await _paymentAwaiter.ExecuteWithDelayPopup(payTask);
            var payment = await payTask;

            Log.Info($"Payment result: {payment}");
            // Copied before the Purchase null check, so payment.Extra must be non-null on every
            // path.
            paymentInfo.TransactionStatus = payment.Extra.TransactionStatus;

            if (payment.Purchase == null)
            {
                Log.Error($"Payment/PURCHASE_FAILED: {payment}");
                paymentInfo.Status = PaymentStatusV2.None;
                // BuyIsNotInProcess keeps its own error; any other library error with no purchase
                // becomes PurchaseIsNull.
                paymentInfo.Error = payment.Error == InAppPurchases.PaymentError.BuyIsNotInProcess
                    ? PaymentsV2.PaymentError.BuyIsNotInProcess
                    : PaymentsV2.PaymentError.PurchaseIsNull;
                var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                paymentWriter.PostPaymentFailedEvent(paymentInfo);
            }
            else if (payment.Purchase.Status == PurchaseStatus.Successful)
            {
                // A successful store purchase counts as completed only if verification also
                // succeeded; otherwise it is reported as failed.
                if (payment.VerifyStatus == VerifyStatus.Successful)
                {
                    Log.Trace($"Payment/SUCCESS: {payment}");
                    paymentInfo.Status = PaymentStatusV2.Completed;

                    // The subclass hook runs after Status is set but before RewardBundles are
                    // copied and the success event is posted, so the event sees any changes the
                    // hook makes.
                    TransactionCompletedPostProcess(paymentInfo, payment);


                    paymentInfo.RewardBundles = payment.Extra.TransactionStatusEntity.RewardBundles;

                    var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                    paymentWriter.PostPaymentSuccessEvent(paymentInfo);
                    // The sale message carries the session's payingUser value as read at this
                    // moment.
                    _eventAggregator.SendMessage(new SaleEvent(paymentInfo, _gameSession.SessionInfo.payingUser));
                }
                else
                {
                    Log.Error($"Payment/VERIFY_FAILED: {payment}");
                    // These three checks are independent ifs, so each applies on its own. Example:
                    // VerifyFailed with Extra.RewardFailed true gives RewardFailed, and false
                    // gives ConfirmFailedWithBadResponse.
                    if (payment.VerifyStatus == VerifyStatus.VerifyFailed)
                    {
                        paymentInfo.Status = PaymentStatusV2.None;
                        Log.Error($"Payment/LOST: {payment}");
                        paymentInfo.Error = payment.Extra.RewardFailed
                            ? PaymentsV2.PaymentError.RewardFailed
                            : PaymentsV2.PaymentError.ConfirmFailedWithBadResponse;
                    }

                    if (payment.VerifyStatus == VerifyStatus.NeedsRetry)
                    {
                        Log.Error($"Payment/NeedsRetry: {payment}");
                        paymentInfo.Error = PaymentsV2.PaymentError.ConfirmFailedWithException;
                    }

                    // Covers the enum's default (zero) value, meaning no verify status was set.
                    if (payment.VerifyStatus == default(VerifyStatus))
                    {
                        paymentInfo.Error = PaymentsV2.PaymentError.ConfirmFailedWithException;
                    }

                    // Every unverified case ends with Status None and a failed event, whichever
                    // error was set above.
                    paymentInfo.Status = PaymentStatusV2.None;
                    var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                    paymentWriter.PostPaymentFailedEvent(paymentInfo);
                }
            }
            else if (payment.Purchase.Status == PurchaseStatus.Canceled)
            {
                Log.Trace($"Payment/CANCELED: {payment}");
                paymentInfo.Status = PaymentStatusV2.UserCanceled;
                _socialService.LogFBEvent("Purchase Canceled");
                var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                paymentWriter.PostPaymentFailedEvent(paymentInfo);
            }
            else if (payment.Purchase.Error == PurchaseError.PurchaseTermsAndConditionsInterrupt)
            {
                Log.Info($"Payment/PURCHASE_TERMS_AND_CONDITIONS_INTERRUPTED: {payment}");
                paymentInfo.Status = PaymentStatusV2.None;
                paymentInfo.Error = PaymentsV2.PaymentError.AppStoreTermsAndConditionsError;
                paymentInfo.ErrorDescription = payment.Purchase?.ErrorDescription;
                var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                paymentWriter.PostPaymentFailedEvent(paymentInfo);
            }
            else
            {
                Log.Error($"Payment/PURCHASE_FAILED: {payment}");
                paymentInfo.Status = PaymentStatusV2.None;
                paymentInfo.Error = PaymentsV2.PaymentError.PurchaseFailedWithException;
                paymentInfo.ErrorDescription = payment.Purchase?.ErrorDescription;
                var paymentWriter = _esWritersFactory.CreatePaymentsWriter(tranFunnelId);
                paymentWriter.PostPaymentFailedEvent(paymentInfo);
            }

            return paymentInfo;
        }

        /// <summary>
        /// Builds an in-memory payment with a FreePurchase already marked Successful and runs the
        /// verifier on it. The result then goes through the same VerifyStatus checks in Buy as a
        /// store purchase.
        /// </summary>
        private async Task<IPayment<PaymentExtra>> BuyFreeOption(PaymentExtra paymentExtra)
        {
            var payment = new Payment<Purchase, PaymentExtra>("Free purchase", paymentExtra);
            payment.Purchase = new FreePurchase
            {
                Status = PurchaseStatus.Successful
            };
            await _paymentVerifier.Verify(payment);

            return payment;
        }

        /// <summary>
        /// Empty by default; overrides run only for verified successful purchases.
        /// </summary>
        protected virtual void TransactionCompletedPostProcess(PaymentsV2.PaymentInfo paymentInfo, IPayment<PaymentExtra> payment)
        {
        }
    }
}
