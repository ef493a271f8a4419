/*
 * Runs an in-app purchase in two stages and reports the outcome as a PaymentInfo. Buy first asks
 * the payment server API to create a transaction. It then passes the transaction id, offer id and
 * user id as the store purchase's extra data, waits for the store result through the payment
 * awaiter, and maps the purchase and verification states to a status and an error. If the store
 * reports an earlier purchase that was not consumed, recovery runs and the purchase is tried once
 * more. Each step posts an event-stream record tagged with the funnel id, and recovery results
 * from the underlying payment service are forwarded to analytics and the event aggregator.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using InAppPurchases;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;

namespace Slots.Common.PaymentsV2.NPS
{
    public class LantavexPaymentService : ILantavexPaymentService
    {
        private readonly IPaymentService<PaymentExtra> _paymentService;
        private readonly IPaymentServiceApi _paymentServiceApi;
        private readonly IEventStreamWritersFactory _esWritersFactory;
        private readonly ISocialService _socialService;
        private readonly IPaymentAwaiter _paymentAwaiter;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPaymentExtraPreparer _paymentExtraPreparer;
        private readonly IGameSession _gameSession;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(LantavexPaymentService).Name);

        /// <summary>
        /// Holds the result of the last Initialize call; false until one completes.
        /// </summary>
        private bool _isInitialized;

        public event Action Purchased;

        public LantavexPaymentService(
            IPaymentServiceApi paymentServiceApi,
            IPaymentService<PaymentExtra> paymentService,
            IEventStreamWritersFactory esWritersFactory,
            ISocialService socialService,
            IPaymentAwaiter paymentAwaiter,
            IEventAggregator eventAggregator,
            IPaymentExtraPreparer paymentExtraPreparer,
            IGameSession gameSession)
        {
            _paymentServiceApi = paymentServiceApi;
            _paymentService = paymentService;
            _esWritersFactory = esWritersFactory;
            _socialService = socialService;
            _paymentAwaiter = paymentAwaiter;
            _eventAggregator = eventAggregator;
            _paymentExtraPreparer = paymentExtraPreparer;
            _gameSession = gameSession;

            // Relays the store's events: a completed purchase raises Purchased, and recovery
            // outcomes are reported to analytics.
            _paymentService.Purchased += OnPaymentServicePurchased;
            _paymentService.PurchaseRecoverFailed += OnPaymentServicePurchaseRecoverFailed;
            _paymentService.PurchaseRecovered += OnPaymentServicePurchaseRecovered;
        }

        private void OnPaymentServicePurchased(IPayment<PaymentExtra> payment)
        {
            Purchased?.Invoke();
        }

        private void OnPaymentServicePurchaseRecovered(IPayment<PaymentExtra> payment)
        {
            // Recovered purchases carry no funnel id here, so the writer is created with null.
            _esWritersFactory.CreatePaymentsWriter(null).PostPaymentRecoveredEvent(payment);
        }

        private void OnPaymentServicePurchaseRecoverFailed(IPayment<PaymentExtra> payment)
        {
            // A failure without extra data posts nothing, because the product type for the
            // restore-failed event comes from Extra.
            if (payment?.Extra != null)
            {
                _esWritersFactory.CreatePaymentsWriter(null).PostPaymentRecoveryFailEvent(payment);

                _eventAggregator.SendMessage(new PurchaseRestoreFailedEvent(null, new PaymentInfo()
                {
                    ProductType = payment.Extra.ProductType
                }));
            }
        }

        public bool IsNeedRestore(long userDbId)
        {
            // Returns true whatever the user id.
            return true;
        }

        public Task Restore(long userDbId)
        {
            // Recovery is handed whole to the payment service; the user id plays no part in it.
            return _paymentService.RunRecovery();
        }

        public async Task<bool> Initialize()
        {
            // Stores and returns the service's result, so IsInitialized reflects the last attempt,
            // including a failed one.
            return _isInitialized = await _paymentService.Initialize();
        }

        public bool IsInitialized()
        {
            return _isInitialized;
        }

        #region NewAPIImplementation

        public async Task<PaymentInfo> Buy(
            ProductType productType,
            int paymentPageId,
            CurrencyInfoBase currencyInfo,
            TransactionSource transactionSource,
            PaymentType paymentType,
            ClientType clientType,
            long userDbId,
            string tranFunnelId)
        {
            Log.Trace(string.Format("Payment/{0}/STARTED: ProductName = {1}", paymentType, currencyInfo.productName));

            var paymentInfo = await CreateTransaction(productType, paymentPageId, currencyInfo, transactionSource, userDbId, tranFunnelId);
            // Any error set while creating the transaction ends the flow before the store is
            // opened, and the returned info carries that error.
            if (paymentInfo.Error != default(PaymentError))
            {
                return paymentInfo;
            }

            var result = await Buy(paymentInfo, tranFunnelId);

            // Recovery runs first, followed by one retry with the same transaction id. A second
            // PrevPurchaseNotConsumed is returned to the caller as is.
            if (result.Error == PaymentError.PrevPurchaseNotConsumed)
            {
                await _paymentService.RunRecovery();
                result = await Buy(paymentInfo, tranFunnelId);
            }

            return result;
        }

        private async Task<PaymentInfo> CreateTransaction(
            ProductType productType,
            int paymentPageId,
            CurrencyInfoBase currencyInfo,
            TransactionSource transactionSource,
            long userDbId,
            string tranFunnelId)
        {
            // Logged before the server call, so it is recorded even when transaction creation
            // fails.
            _socialService.LogFBEvent("Initiated check out");

            PaymentInfo paymentInfo = new PaymentInfo();

            try
            {
                // Failures here, including exceptions from the API, are caught below and reported
                // as CreateTransactionError instead of propagating.
                var response = await _paymentServiceApi.CreateTransaction(paymentPageId, currencyInfo.optionId, transactionSource, tranFunnelId);

                var result = ProcessCreateTransactionResponse(response);

                // An empty id means ProcessCreateTransactionResponse chose an error, and its text
                // becomes part of the description. For example: "Unexpected create transaction
                // result: transactionTicket is (null)".
                if (string.IsNullOrEmpty(result.TransactionId))
                {
                    paymentInfo.Error = PaymentError.CreateTransactionError;
                    paymentInfo.ErrorDescription = "Unexpected create transaction result: " + result.Error;

                    _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostTransactionFailedEvent(paymentInfo.TransactionId);
                    Log.Error("Failed to create transaction: " + result.Error);
                    return paymentInfo;
                }

                paymentInfo.ProductType = productType;

                // A ticket that is not a whole number, such as "abc", throws here and lands in the
                // catch block, so the description starts with "System.ArgumentException: ".
                if (!long.TryParse(result.TransactionId, out long transactionId))
                {
                    Log.Error("Wrong transaction id format " + result.TransactionId);
                    throw new ArgumentException(nameof(PaymentInfo.TransactionId));
                }

                paymentInfo.TransactionId = transactionId;
                paymentInfo.ProductName = currencyInfo.productName;
                // culture invariant is needed to not to use comma as decimal separator
                paymentInfo.ProductCost = currencyInfo.cost.ToString(CultureInfo.InvariantCulture);
                paymentInfo.UserDbId = userDbId;
                paymentInfo.NativeOfferId = result.OfferId;
                paymentInfo.CurrencyInfo = currencyInfo;

                // Posted only after every field is filled, so analytics sees the parsed numeric
                // id.
                _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostTransactionCreatedEvent(paymentInfo.TransactionId);
            }
            catch (Exception e)
            {
                // The catch covers both API exceptions and the id parse failure above. The
                // description is the exception's full type name followed by its message.
                paymentInfo.Error = PaymentError.CreateTransactionError;
                paymentInfo.ErrorDescription = e.GetType().FullName + ": " + e.Message;

                _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostTransactionFailedEvent(paymentInfo.TransactionId);
                Log.Error("Failed to create transaction", e);
            }

            return paymentInfo;
        }

        private CreateTransactionResult ProcessCreateTransactionResponse(TransactionStatusEntity response)
        {
            // Success needs a non-empty ticket and a status that is empty or exactly "OK". Ticket
            // "42" with status "ok" fails, because the string comparison is case-sensitive.
            if (!string.IsNullOrEmpty(response?.TransactionTicket))
            {
                if (string.IsNullOrEmpty(response.Status) || response.Status == "OK")
                {
                    return new CreateTransactionResult { TransactionId = response.TransactionTicket };
                }
            }

            // The error text is chosen by priority: a null response, then the server's error
            // field, then a non-OK status, then a missing ticket. For example, ticket "42" with
            // status "FAIL" and no error field gives "FAIL".
            string error;
            if (response == null)
            {
                error = "Response is (null)";
            }
            else if (response.Error != null)
            {
                error = response.Error;
            }
            else if (!string.IsNullOrEmpty(response.Status) && response.Status != "OK")
            {
                error = response.Status;
            }
            else if (string.IsNullOrEmpty(response.TransactionTicket))
            {
                error = "transactionTicket is (null)";
            }
            else
            {
                error = "(empty)";
            }

            return new CreateTransactionResult { Error = error };
        }

        public async Task<PaymentInfo> Buy(PaymentInfo paymentInfo, string tranFunnelId)
        {
            // The extra travels with the store purchase and ties it back to the server
            // transaction; the ids are sent as strings.
            PaymentExtra paymentExtra = new PaymentExtra
            {
                ProductType = paymentInfo.ProductType,
                TransactionId = paymentInfo.TransactionId.ToString(),
                OfferId = paymentInfo.NativeOfferId,
                GameId = null,
                UserId = paymentInfo.UserDbId.ToString(),
                TranFunnelId = tranFunnelId
            };

            // Awaited before the store purchase starts, so the payment service receives the
            // prepared extra.
            await _paymentExtraPreparer.PrepareAsync(paymentExtra);

            // Started before the awaiter receives it, so the purchase runs while the awaiter shows
            // its delay popup.
            var payTask = _paymentService.Buy(paymentInfo.ProductName, paymentExtra);

            await _paymentAwaiter.ExecuteWithDelayPopup(payTask);

            // The task has already completed, so awaiting it again returns its result without
            // starting a second purchase.
            var inAppPayment = await payTask;

            // Copied before branching, so the transaction status reaches the caller whatever the
            // outcome.
            paymentInfo.TransactionStatus = inAppPayment.Extra.TransactionStatus;

            if (inAppPayment.Purchase == null)
            {
                Log.Error(string.Format("Payment/PURCHASE_FAILED: {0}", inAppPayment));

                paymentInfo.Status = PaymentStatusV2.None;
                // A missing purchase object maps a user cancellation to PurchaseUserClosedBilling
                // and any other store error to PurchaseFailedBeforePremiumAccountAssigned.
                paymentInfo.Error = inAppPayment.Error == InAppPurchases.PaymentError.UserCanceled
                    ? PaymentError.PurchaseUserClosedBilling
                    : PaymentError.PurchaseFailedBeforePremiumAccountAssigned;

                _esWritersFactory
                    .CreatePaymentsWriter(tranFunnelId)
                    .PostPaymentFailedEvent(paymentInfo);
            }
            else if (inAppPayment.Purchase.Status == PurchaseStatus.Success)
            {
                // Only a verified successful purchase completes. The reward data from the server's
                // transaction status are copied onto the result, and a SaleEvent is sent with the
                // session's paying-user flag.
                if (inAppPayment.VerifyStatus == VerifyStatus.Verified)
                {
                    Log.Trace(string.Format("Payment/SUCCESS: {0}", inAppPayment));

                    paymentInfo.Status = PaymentStatusV2.Completed;
                    paymentInfo.XpMultiplierData = inAppPayment.Extra.TransactionStatusEntity.XpMultiplierData;
                    paymentInfo.MegaBonusData = inAppPayment.Extra.TransactionStatusEntity.MegaBonusData;
                    paymentInfo.ExtraPicks = inAppPayment.Extra.TransactionStatusEntity.ExtraPicks;
                    paymentInfo.NewExtraPicks = inAppPayment.Extra.TransactionStatusEntity.NewExtraPicks;
                    paymentInfo.SkipMissionCardData = inAppPayment.Extra.TransactionStatusEntity.SkipMissionCardData;
                    paymentInfo.DoubleCoinsGiftData = inAppPayment.Extra.TransactionStatusEntity.DoubleCoinsGiftData;
                    paymentInfo.Mgap2Purchased = inAppPayment.Extra.TransactionStatusEntity.Mgap2Purchased;
                    paymentInfo.MegaBombData = inAppPayment.Extra.TransactionStatusEntity.MegaBombData;
                    paymentInfo.TimerFreezeData = inAppPayment.Extra.TransactionStatusEntity.TimerFreezeData;
                    paymentInfo.DoubleBombsData = inAppPayment.Extra.TransactionStatusEntity.DoubleBombsData;
                    paymentInfo.RegularBombsData = inAppPayment.Extra.TransactionStatusEntity.RegularBombsData;
                    paymentInfo.TreatPointsSkuData = inAppPayment.Extra.TransactionStatusEntity.TreatPointsSkuData;
                    paymentInfo.PetProgressBoostSkuData = inAppPayment.Extra.TransactionStatusEntity.PetProgressBoostSkuData;
                    paymentInfo.MachineFreeSpinsSkuData = inAppPayment.Extra.TransactionStatusEntity.MachineFreeSpinsSkuData;
                    paymentInfo.CraftingJokerBoxSkuData = inAppPayment.Extra.TransactionStatusEntity.CraftingJokerBoxSkuData;
                    paymentInfo.WheelSkuData = inAppPayment.Extra.TransactionStatusEntity.WheelSkuData;
                    paymentInfo.ExpressSuperBonusSkuData = inAppPayment.Extra.TransactionStatusEntity.ExpressSuperBonusSkuData;
                    paymentInfo.ExternalBonusGameSkuData = inAppPayment.Extra.TransactionStatusEntity.ExternalBonusGameSkuData;
                    paymentInfo.DigitDashBoosterSkuData = inAppPayment.Extra.TransactionStatusEntity.DigitDashBoosterSkuData;
                    paymentInfo.PetAccessorySkuData = inAppPayment.Extra.TransactionStatusEntity.PetAccessorySkuData;
                    paymentInfo.CashbackSkuData = inAppPayment.Extra.TransactionStatusEntity.CashbackSkuData;
                    paymentInfo.DoubleStarsSkuData = inAppPayment.Extra.TransactionStatusEntity.DoubleStarsSkuData;
                    paymentInfo.DoubleLeavesSkuData = inAppPayment.Extra.TransactionStatusEntity.DoubleLeavesSkuData;
                    paymentInfo.GamePassSkuData = inAppPayment.Extra.TransactionStatusEntity.GamePassSkuData;
                    paymentInfo.HasGoldenWheelReward = inAppPayment.Extra.TransactionStatusEntity.HasGoldenWheelReward;

                    _esWritersFactory
                        .CreatePaymentsWriter(tranFunnelId)
                        .PostPaymentSuccessEvent(paymentInfo);

                    _eventAggregator.SendMessage(new SaleEvent(paymentInfo, _gameSession.SessionInfo.payingUser));
                }
                else
                {
                    Log.Error(string.Format("Payment/VERIFY_FAILED: {0}", inAppPayment));

                    // A Failed verification maps to IapRewardError when the reward step failed and
                    // to IapDeliveryError otherwise. NeedRetry and NoStatus both give
                    // ConfirmFailedWithException, and any other status keeps the error already on
                    // the info. Status ends as None in every case.
                    if (inAppPayment.VerifyStatus == VerifyStatus.Failed)
                    {
                        paymentInfo.Status = PaymentStatusV2.None;

                        Log.Error(string.Format("Payment/LOST: {0}", inAppPayment));
                        paymentInfo.Error = inAppPayment.Extra.RewardFailed
                            ? PaymentError.IapRewardError
                            : PaymentError.IapDeliveryError;
                    }

                    if (inAppPayment.VerifyStatus == VerifyStatus.NeedRetry)
                    {
                        Log.Error(string.Format("Payment/NeedsRetry: {0}", inAppPayment));

                        paymentInfo.Error = PaymentError.ConfirmFailedWithException;
                    }

                    if (inAppPayment.VerifyStatus == VerifyStatus.NoStatus)
                    {
                        paymentInfo.Error = PaymentError.ConfirmFailedWithException;
                    }

                    paymentInfo.Status = PaymentStatusV2.None;

                    _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentFailedEvent(paymentInfo);
                }
            }
            else if (inAppPayment.Purchase.Status == PurchaseStatus.Cancel)
            {
                Log.Trace(string.Format("Payment/CANCELED: {0}", inAppPayment));

                // A cancellation reported by the purchase is a status, not an error: Error stays
                // unset, unlike the missing-purchase case above.
                paymentInfo.Status = PaymentStatusV2.UserCanceled;

                _socialService.LogFBEvent("Purchase Canceled");

                _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentFailedEvent(paymentInfo);
            }
            else if (inAppPayment.Purchase.Error == InAppPurchases.PurchaseError.RequestFailedTermsOfSaleInterrupted)
            {
                // A terms-of-sale interruption gets its own error code, distinct from the generic
                // failure below, and keeps the store's error text.
                Log.Info(string.Format("Payment/PURCHASE_TERMS_AND_CONDITIONS_INTERRUPTED: {0}", inAppPayment));
                paymentInfo.Status = PaymentStatusV2.None;
                paymentInfo.Error = PaymentError.AppStoreTermsAndConditionsError;
                paymentInfo.ErrorDescription = inAppPayment.Purchase?.ErrorDescription;

                _esWritersFactory
                    .CreatePaymentsWriter(tranFunnelId)
                    .PostPaymentFailedEvent(paymentInfo);
            }
            else
            {
                // Any other purchase state is reported as PurchaseFailedWithException with the
                // store's error description.
                Log.Error(string.Format("Payment/PURCHASE_FAILED: {0}", inAppPayment));
                paymentInfo.Status = PaymentStatusV2.None;
                paymentInfo.Error = PaymentError.PurchaseFailedWithException;
                paymentInfo.ErrorDescription = inAppPayment.Purchase?.ErrorDescription;

                _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentFailedEvent(paymentInfo);
            }

            // Every path returns the PaymentInfo that was passed in, changed in place.
            return paymentInfo;
        }

        #endregion
    }
}
