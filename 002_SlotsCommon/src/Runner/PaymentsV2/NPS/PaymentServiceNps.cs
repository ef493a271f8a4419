/*
 * Runs in-app purchases in two steps. Buy first asks the payment API to create a transaction, and
 * only a numeric ticket lets it hand the product and transaction data to the store payment
 * service. It then maps the store outcome onto a PaymentInfo, reporting each outcome to logs,
 * analytics and a per-funnel event-stream writer, and a verified purchase also publishes a
 * SaleEvent. The store service's purchase, recovery and recovery-failed events are subscribed in
 * the constructor and forwarded to this class's Purchased event, to analytics and to the event
 * aggregator. Restore and both Buy overloads raise the static NpsFlowCaptured flag while they run
 * and clear it in finally, even when an exception escapes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.API;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using XLog;
using InAppPurchases;
using PaymentError = Slots.Common.Payments.PaymentError;

namespace Slots.Common.PaymentsV2.NPS
{
    public class PaymentServiceNps : ILantavexPaymentService
    {
        /// <summary>
        /// Store-level purchase service; its events are subscribed in the constructor, and this
        /// class never unsubscribes them.
        /// </summary>
        private readonly IPaymentService<PaymentExtra> _paymentService;
        private readonly IPaymentServiceApi _paymentServiceApi;
        private readonly ILobbyService _lobbyService;
        private readonly IEventStreamWritersFactory _esWritersFactory;
        private readonly ISocialService _socialService;
        private readonly IPaymentAwaiter _paymentAwaiter;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Cached result of the last Initialize call; it stays false until Initialize completes.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Static, so every instance shares it: true while a Restore or Buy call is running and
        /// reset in each finally block. The inner Buy overload clears it when it ends, which is
        /// just before the outer Buy returns.
        /// </summary>
        public static bool NpsFlowCaptured = false;

        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(PaymentServiceNps).Name);

        public event Action Purchased;

        public PaymentServiceNps(IPaymentServiceApi paymentServiceApi
            , ILobbyService lobbyService
            , IPaymentService<PaymentExtra> paymentService
            , IEventStreamWritersFactory esWritersFactory
            , ISocialService socialService
            , IPaymentAwaiter paymentAwaiter,
            IEventAggregator eventAggregator)
        {
            _paymentServiceApi = paymentServiceApi;
            _paymentService = paymentService;
            _esWritersFactory = esWritersFactory;
            _socialService = socialService;
            _paymentAwaiter = paymentAwaiter;
            _eventAggregator = eventAggregator;
            _lobbyService = lobbyService;

            // Forwarding hooks: a completed store purchase re-raises Purchased, a recovered one
            // goes to analytics, and a failed recovery goes to analytics and the aggregator.
            _paymentService.Purchased += OnPaymentServicePurchased;
            _paymentService.PurchaseRecoverFailed += OnPaymentServicePurchaseRecoverFailed;
            _paymentService.PurchaseRecovered += OnPaymentServicePurchaseRecovered;
        }

        /// <summary>
        /// Raises Purchased with no arguments, so subscribers learn that a purchase finished but
        /// not which one.
        /// </summary>
        private void OnPaymentServicePurchased(IPayment<PaymentExtra> payment)
        {
            if (Purchased != null)
            {
                Purchased();
            }
        }

        private void OnPaymentServicePurchaseRecovered(IPayment<PaymentExtra> payment)
        {
            Analytics.Analytics.Instance.PaymentRecovered(payment);
        }

        private void OnPaymentServicePurchaseRecoverFailed(IPayment<PaymentExtra> payment)
        {
            // Payments without Extra are skipped entirely, with no analytics call, because the
            // event below needs Extra.ProductType.
            if (payment?.Extra != null)
            {
                Analytics.Analytics.Instance.PaymentRecoveryFailed(payment);
                // The restore-failed event carries only the product type; its first argument is
                // null.
                _eventAggregator.SendMessage(new PurchaseRestoreFailedEvent(null, new PaymentInfo
                {
                    ProductType = payment.Extra.ProductType
                }));
            }
        }

        /// <summary>
        /// Reports a restore as needed for every user; userDbId is not read.
        /// </summary>
        public bool IsNeedRestore(long userDbId)
        {
            return true;
        }

        /// <summary>
        /// Runs the store service's recovery with no cancellation; userDbId is not used.
        /// </summary>
        public async Task Restore(long userDbId)
        {
            try
            {
                NpsFlowCaptured = true;
                await _paymentService.RunRecovery(CancellationToken.None);
            }
            finally
            {
                NpsFlowCaptured = false;
            }
        }

        public async Task<Boolean> Initialize()
        {
            // Stores the store service's result so that IsInitialized can answer without awaiting.
            _isInitialized = await _paymentService.Initialize();
            return _isInitialized;
        }

        public bool IsInitialized()
        {
            return _isInitialized;
        }

        /// <summary>
        /// Two-step purchase: CreateTransaction, then the PaymentInfo overload of Buy. clientType
        /// is accepted but not passed on.
        /// </summary>
        public async Task<PaymentInfo> Buy(ProductType productType
            , Int32 paymentPageId
            , CurrencyInfoBase currencyInfo
            , TransactionSource transactionSource
            , PaymentType paymentType
            , ClientType clientType
            , Int64 userDbId
            , ulong? tranFunnellId
            )
        {
            try
            {
                NpsFlowCaptured = true;
                Log.Trace("Payment/{0}/STARTED: ProductName = {1}".Fmt(paymentType, currencyInfo.productName));
                var paymentInfo = await CreateTransaction(productType
                    , paymentPageId
                    , currencyInfo
                    , transactionSource
                    , paymentType
                    , userDbId
                    , tranFunnellId
                    );

                // A failed transaction is returned as it is, so a store purchase never starts
                // without a server ticket.
                if (paymentInfo.Error != PaymentError.None) return paymentInfo;

                var result = await Buy(paymentInfo
                    , tranFunnellId
                    );
                return result;
            }
            finally
            {
                NpsFlowCaptured = false;
            }
        }

        /// <summary>
        /// Asks the payment API for a transaction and fills a PaymentInfo. Exceptions inside its
        /// try block do not escape; they are reported through Error, ErrorDescription, analytics
        /// and the log instead.
        /// </summary>
        private async Task<PaymentInfo> CreateTransaction(ProductType productType
            , Int32 paymentPageId
            , CurrencyInfoBase currencyInfo
            , TransactionSource transactionSource
            , PaymentType paymentType
            , Int64 userDbId
            , ulong? tranFunnellId
            )
        {
            _socialService.LogFBEvent("Initiated check out");

            var paymentInfo = new PaymentInfo();

            try
            {
                // No extra key-value parameters are sent; the list is empty.
                var response = await _paymentServiceApi.CreateTransaction(paymentPageId
                , currencyInfo.optionId
                , transactionSource
                , tranFunnellId
                , new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>());

                var result = ProcessCreateTransactionResponse(paymentType
                    , currencyInfo.productName
                    , currencyInfo.cost
                    , response
                    );

                // An empty ticket sets the error here, but it also fails the parse below, whose
                // exception is caught and replaces ErrorDescription with the exception text.
                if (String.IsNullOrEmpty(result.TransactionId))
                {
                    paymentInfo.Error = PaymentError.CreateTransactionError;
                    paymentInfo.ErrorDescription = "Unexpected create transaction result";
                }

                paymentInfo.ProductType = productType;

                long intId;

                // The ticket must parse as an Int64. Example: "12345" becomes 12345, while "abc"
                // throws and the catch sets ErrorDescription to "System.ArgumentException:
                // TransactionId".
                if (!Int64.TryParse(result.TransactionId, out intId))
                {
                    Log.Error("Wrong transaction id format {0}".Fmt(result.TransactionId));
                    throw new ArgumentException("TransactionId");
                }
                paymentInfo.TransactionId = intId;

                paymentInfo.ProductName = currencyInfo.productName;
                paymentInfo.UserDbId = userDbId;
                paymentInfo.NativeOfferId = result.OfferId;
                paymentInfo.CurrencyInfo = currencyInfo;

                // Success is reported only after every field is filled, so analytics and the event
                // stream see the parsed transaction id.
                Analytics.Analytics.Instance.PaymentTransactionCreated(paymentInfo);

                // A new payments writer is created for each event, scoped to the funnel id, which
                // may be null.
                _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostTransactionCreatedEvent(paymentInfo.TransactionId, true);
            }
            catch (Exception ex)
            {
                // The error code is CreateTransactionError whatever the exception type; the type
                // name and message go into the description.
                paymentInfo.Error = PaymentError.CreateTransactionError;
                paymentInfo.ErrorDescription = "{0}: {1}".Fmt(ex.GetType().FullName, ex.Message);
                Analytics.Analytics.Instance.PaymentTransactionCreateFailed(paymentInfo
                    , productType
                    , currencyInfo.productName
                    , userDbId);
                Log.Error("Failed to create transaction", ex);
            }
            return paymentInfo;
        }

        /// <summary>
        /// Turns the API response into either a ticket or a reason string. The only caller passes
        /// neither reason nor gameId, so GameId is always null and the reason chain below always
        /// runs on failure.
        /// </summary>
        private CreateTransactionResult ProcessCreateTransactionResponse(
            PaymentType paymentType,
            string mobileProductName,
            double cost,
            UniformResponse<TransactionStatusResponseNps> response,
            string reason = null,
            string gameId = null
        )
        {
            // Success needs a response with data, ErrorCode 0, a non-empty transactionTicket, and
            // a status that is empty or exactly "OK" (case-sensitive).
            if (response != null && response.Data != null
                                && response.ErrorCode == 0 && !String.IsNullOrEmpty(response.Data.transactionTicket) &&
                                (String.IsNullOrEmpty(response.Data.status) ||
                                 response.Data.status == "OK")
            )
            {
                return
                    new CreateTransactionResult
                    {
                        TransactionId = response.Data.transactionTicket,
                        GameId = gameId
                    };
            }


            if (reason == null)
            {
                // The first matching cause wins, in this order: null response, null data, non-OK
                // status text, non-zero error code, missing ticket. Example: status "DECLINED"
                // with ErrorCode 5 gives "DECLINED", while status "OK" with ErrorCode 5 gives
                // "ErrorCode = 5".
                reason = response == null 
                    ? "Response is (null)" 
                    : response.Data == null 
                        ? "Response data is (null)" 
                        : (!String.IsNullOrEmpty(response.Data.status) && response.Data.status != "OK") 
                            ? response.Data.status 
                            : response.ErrorCode != 0 
                                ? "ErrorCode = {0}".Fmt(response.ErrorCode) 
                                : String.IsNullOrEmpty(response.Data.transactionTicket) 
                                    ? "transactionTicket is (null)" 
                                    : "(empty)"
                        ;
            }

            return new CreateTransactionResult
            {
                Error = reason,
                GameId = gameId
            };
        }

        /// <summary>
        /// Starts the store purchase for a transaction that already exists and writes the outcome
        /// into the same PaymentInfo, which it returns. Exceptions from the store service propagate
        /// after the flag is cleared.
        /// </summary>
        public async Task<PaymentInfo> Buy(
            PaymentInfo paymentInfo,
            ulong? tranFunnellId
        )
        {
            try
            {
                NpsFlowCaptured = true;
                // The store payload echoes the server transaction: TransactionId and UserDbId are
                // turned back into strings, and GameId is always null.
                var productInfo = new PaymentExtra
                {
                    ProductType = paymentInfo.ProductType,
                    TransactionId = paymentInfo.TransactionId.ToString(),
                    OfferId = paymentInfo.NativeOfferId,
                    GameId = null,
                    UserId = paymentInfo.UserDbId.ToString(),
                    TranFunnelId = tranFunnellId
                };

                // The task is started once. The awaiter runs its popup logic around it, and
                // awaiting the same task afterwards only returns the finished payment.
                var payTask = _paymentService.Buy(paymentInfo.ProductName, productInfo);
                await _paymentAwaiter.ExecuteWithDelayPopup(payTask);
                var payment = await payTask;

                // No purchase object: a store Canceled error maps to PurchaseCanceledFromUi, and
                // any other error maps to PurchaseFailedFromUi.
                if (payment.Purchase == null)
                {
                    Log.Error("Payment/PURCHASE_FAILED: {0}".Fmt(payment));
                    paymentInfo.Status = PaymentStatusV2.None;
                    paymentInfo.Error = payment.Error == InAppPurchases.PaymentError.Canceled
                        ? PaymentError.PurchaseCanceledFromUi
                        : PaymentError.PurchaseFailedFromUi;
                    Analytics.Analytics.Instance.PurchaseFailed(payment);
                    _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostPaymentFailedEvent(paymentInfo, true);
                }
                else
                {
                    if (payment.Purchase.Status == PurchaseStatus.Purchased)
                    {
                        // Only a purchase that is both Purchased and Verified becomes Completed
                        // and publishes a SaleEvent.
                        if (payment.VerifyStatus == VerifyStatus.Verified)
                        {
                            Log.Trace("Payment/SUCCESS: {0}".Fmt(payment));
                            paymentInfo.Status = PaymentStatusV2.Completed;
                            Analytics.Analytics.Instance.PaymentSuccess(payment);
                            _eventAggregator.SendMessage(new SaleEvent(paymentInfo.CurrencyInfo, paymentInfo));
                        }
                        else
                        {
                            Log.Error("Payment/VERIFY_FAILED: {0}".Fmt(payment));
                            Analytics.Analytics.Instance.PaymentVerifyFailed(payment);
                            // Failed and Retry only add their own logs and analytics; both end
                            // with the same ConfirmFailedWithException error and None status
                            // below.
                            if (payment.VerifyStatus == VerifyStatus.Failed)
                            {
                                paymentInfo.Status = PaymentStatusV2.None;
                                Log.Error("Payment/LOST: {0}".Fmt(payment));
                                Analytics.Analytics.Instance.PaymentLost(payment);
                            }

                            if (payment.VerifyStatus == VerifyStatus.Retry)
                            {
                                Analytics.Analytics.Instance.PaymentNeedsRetry(payment);
                                Log.Error("Payment/NeedsRerty: {0}".Fmt(payment));
                            }

                            paymentInfo.Error = PaymentError.ConfirmFailedWithException;
                            paymentInfo.Status = PaymentStatusV2.None;
                            _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostPaymentFailedEvent(paymentInfo, true);
                        }
                    }
                    else if (payment.Purchase.Status == PurchaseStatus.Canceled)
                    {
                        // A store cancel sets UserCanceled and leaves Error unchanged, unlike the
                        // cancel mapping on the missing-purchase path above.
                        Log.Trace("Payment/CANCELED: {0}".Fmt(payment));
                        paymentInfo.Status = PaymentStatusV2.UserCanceled;
                        Analytics.Analytics.Instance.PaymentCanceled(payment);
                        _socialService.LogFBEvent("Purchase Canceled");
                        _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostPaymentFailedEvent(paymentInfo, true);
                    }
                    else
                    {
                        // Any other purchase status counts as a failure with
                        // PurchaseFailedWithException.
                        Log.Error("Payment/PURCHASE_FAILED: {0}".Fmt(payment));
                        paymentInfo.Status = PaymentStatusV2.None;
                        paymentInfo.Error = PaymentError.PurchaseFailedWithException;
                        Analytics.Analytics.Instance.PurchaseFailed(payment);
                        _esWritersFactory.CreatePaymentsWriter(tranFunnellId).PostPaymentFailedEvent(paymentInfo, true);
                    }
                }
                return paymentInfo;
            }
            finally
            {
                NpsFlowCaptured = false;
            }
        }
    }
}
