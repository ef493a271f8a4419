/*
 * Turns payment, personal-offer, in-app message, payment-page and purchase-recovery occurrences
 * into event-stream records, each tagged with the funnel id given at construction. Each public
 * method pulls fields out of its possibly null input model, converts numbers and enums to strings,
 * and writes a single event through the shared stream. Paired success and fail methods build
 * identical argument lists and differ only in the event factory they call. Several arguments are
 * fixed values rather than data from the inputs.
 */
using System;
using System.Globalization;
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.API.Model.PersonalOffers2;
using Slots.Common.DeviceInfo;
using Slots.Common.Entities.Inbox.Promocodes;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using Slots.Common.PaymentsV2;
using Slots.Common.PaymentsV2.NPS;
using PaymentExtra = Slots.Common.PaymentsV2.NPS.PaymentExtra;
using PaymentInfo = Slots.Common.PaymentsV2.PaymentInfo;
using PaymentStatusV2 = Slots.Common.PaymentsV2.PaymentStatusV2;

namespace Slots.Common.Analytics.EventStreaming.Payments
{
    public sealed class EventStreamPaymentsWriter : IEventStreamPaymentsWriter
    {
        /// <summary>
        /// Every method writes exactly one event here, except the two payment-recovery methods,
        /// which can return without writing.
        /// </summary>
        private readonly IEventStream _eventStream;

        /// <summary>
        /// Passed as the first argument of every event, linking all events written by one instance
        /// into one funnel.
        /// </summary>
        public string TranFunnelId { get; }

        public EventStreamPaymentsWriter(string tranFunnelId, IEventStream eventStream)
        {
            TranFunnelId = tranFunnelId;
            _eventStream = eventStream;
        }

        public void PostUserBuyActionEvent(BuyActionSource buyActionSource, ILantavexDeviceInfo deviceInfo, ApplicationState applicationState)
        {
            // With no device info the payment method is sent as null instead of being looked up.
            var paymentMethod = deviceInfo?.GetPaymentMethod();
            
            _eventStream.Write(EsEvents.UserBuyAction(TranFunnelId,
                (int)buyActionSource,
                paymentMethod?.ToString(),
                applicationState.ToString()));
        }

        public void PostMonetizationDialogImpressionEvent(CurrencyInfoBase currencyInfo, bool isSuccess, string dialogName = null)
        {
            // The invariant culture keeps the decimal point fixed, so a cost of 4.99 is sent as
            // "4.99" on any device locale; a null currency gives a null cost.
            var cost = currencyInfo?.cost.ToString(CultureInfo.InvariantCulture);

            if (isSuccess)
            {
                // Success and fail events carry the same fields; only the factory differs.
                _eventStream.Write(EsEvents.MonetizationDialogImpressionSuccess(TranFunnelId, null, null, cost, dialogName));
            }
            else
            {
                _eventStream.Write(EsEvents.MonetizationDialogImpressionFail(TranFunnelId, null, null, cost, dialogName));
            }
        }

        public void PostMonetizationDialogUserActionEvent(CurrencyInfoBase currencyInfo, bool isCompleted, string dialogName = null)
        {
            var cost = currencyInfo?.cost.ToString(CultureInfo.InvariantCulture);

            // Completion is encoded as 1 or 0 rather than as a bool.
            _eventStream.Write(EsEvents.MonetizationDialogUserAction(TranFunnelId, null, isCompleted ? 1 : 0, null, cost, dialogName));
        }

        public void PostPo2ImpressionEvent(IPersonalOfferEsInfo offer, bool isSuccess)
        {
            if (isSuccess)
            {
                // Null-conditional access lets a null offer still produce an event with null
                // fields; the upsale flag is fixed at 1 and the "2.0" argument is fixed too.
                _eventStream.Write(EsEvents.PoImpressionSuccess(TranFunnelId, null,
                    offer?.OfferId,
                    offer?.PageId?.ToString(CultureInfo.InvariantCulture),
                    offer?.CoinsCost?.ToString(CultureInfo.InvariantCulture),
                    null, offer?.CoinsAmount?.ToString(CultureInfo.InvariantCulture),
                    null, null, null, null,
                    null, isUpsalePo: 1,
                    offer?.AssetId?.ToString(CultureInfo.InvariantCulture),
                    "2.0",
                    layouttype: offer?.LayoutType));
            }
            else
            {
                _eventStream.Write(EsEvents.PoImpressionFail(TranFunnelId, null,
                    offer?.OfferId,
                    offer?.PageId?.ToString(CultureInfo.InvariantCulture),
                    offer?.CoinsCost?.ToString(CultureInfo.InvariantCulture),
                    null, offer?.CoinsAmount?.ToString(CultureInfo.InvariantCulture),
                    null, null, null, null,
                    null, isUpsalePo: 1,
                    offer?.AssetId?.ToString(CultureInfo.InvariantCulture),
                    "2.0",
                    layouttype: offer?.LayoutType));
            }
        }

        public void PostPo2UserActionEvent(IPersonalOfferEsInfo offer, bool isCompleted)
        {
            // No cost or layout type is sent for the user action; completion is encoded as 1 or 0.
            _eventStream.Write(EsEvents.PoUserAction(TranFunnelId, null,
                offer?.OfferId,
                offer?.PageId?.ToString(),
                isCompleted ? 1 : 0,
                null,
                offer?.CoinsAmount?.ToString(), null, null, null,
                isUpsalePo: 1,
                offer?.AssetId?.ToString(),
                "2.0"));
        }

        public void PostInAppImpressionEvent(UserMessage inAppMessage, bool isSuccess)
        {
            // These stay null when no message is given, so every optional field of the event is
            // sent as null.
            long? id = null;
            int? type = null;
            string url = null;
            string action = null;
            string actionData = null;
            int? group = null;
            int? contentType = null;

            if (inAppMessage != null)
            {
                id = inAppMessage.Id;
                url = inAppMessage.Url;
                // Type and content type are cast to int and later sent as decimal strings, so an
                // enum value of 3 becomes "3".
                type = (int)inAppMessage.Data.Type;
                action = inAppMessage.Data.Action.ToString();
                actionData = inAppMessage.Data.ActionData;
                group = inAppMessage.Group;
                contentType = (int)inAppMessage.ContentType;
            }

            if (isSuccess)
            {
                _eventStream.Write(EsEvents.InAppImpressionSuccess(TranFunnelId,
                    id?.ToString(), inAppMessage?.Name, url, type?.ToString(),
                    null, null, null, action, actionData, group?.ToString(), contentType?.ToString()));
            }
            else
            {
                _eventStream.Write(EsEvents.InAppImpressionFail(TranFunnelId,
                    id?.ToString(), inAppMessage?.Name, url, type?.ToString(),
                    null, null, null, action, actionData, group?.ToString(), contentType?.ToString()));
            }
        }

        public void PostInAppUserActionEvent(UserMessage inAppMessage, UserAction userAction)
        {
            long? id = null;
            string url = null;
            string action = null;
            string actionData = null;
            int? group = null;
            int? priority = null;
            int? type = null;

            // Video lengths default to 0 rather than null, so a missing message reports
            // zero-second lengths.
            var videoPlayLengthSeconds = 0;
            var videoReplayLengthSeconds = 0;
            var videoOriginalLengthSeconds = 0;

            if (inAppMessage != null)
            {
                id = inAppMessage.Id;
                url = inAppMessage.Url;
                action = inAppMessage.Data.Action.ToString();
                actionData = inAppMessage.Data.ActionData;
                group = inAppMessage.Group;
                priority = inAppMessage.Priority;
                type = (int)inAppMessage.Data.Type;

                videoPlayLengthSeconds = inAppMessage.VideoPlayLengthSeconds;
                videoReplayLengthSeconds = inAppMessage.VideoReplayLengthSeconds;
                videoOriginalLengthSeconds = inAppMessage.VideoOriginalLengthSeconds;
            }

            // The user action is sent as its integer value, not its name.
            _eventStream.Write(EsEvents.InAppUserAction(TranFunnelId,
                id?.ToString(), inAppMessage?.Name, url, (int)userAction,
                action, actionData,
                group?.ToString(), priority?.ToString(), type?.ToString(),
                videoPlayLengthSeconds, videoReplayLengthSeconds, videoOriginalLengthSeconds));
        }

        public void PostPaymentPageImpressionEvent(IPaymentPageBase paymentPage, PromocodeEntity promocode, bool isSuccess)
        {
            // Page and promocode are read independently, so either may be null while the other's
            // fields are still reported.
            int? pageId = null;
            string backgroundUrl = null;

            long? inboxId = null;
            double? promocodeValue = null;

            if (paymentPage != null)
            {
                pageId = paymentPage.PaymentPageId;
                backgroundUrl = paymentPage.BackgroundUrl;
            }

            if (promocode != null)
            {
                inboxId = promocode.InboxId;
                promocodeValue = promocode.Value;
            }

            if (isSuccess)
            {
                // The promocode value uses the invariant culture; the page and inbox ids are
                // integers formatted with plain ToString.
                _eventStream.Write(EsEvents.PaymentPageImpressionSuccess(TranFunnelId,
                    backgroundUrl, null,
                    pageId?.ToString(), inboxId?.ToString(),
                    promocodeValue?.ToString(CultureInfo.InvariantCulture)));
            }
            else
            {
                _eventStream.Write(EsEvents.PaymentPageImpressionFail(TranFunnelId,
                    backgroundUrl, null,
                    pageId?.ToString(), inboxId?.ToString(),
                    promocodeValue?.ToString(CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Coin packages forward their discounted quantity so it appears in the event; a null
        /// package gives a null quantity.
        /// </summary>
        public void PostPaymentPageUserActionEvent(IPaymentPageBase paymentPage, CoinsCurrencyInfo coinsCurrencyInfo,
            bool isCompleted)
        {
            double? quantity = null;
            if (coinsCurrencyInfo is not null)
            {
                quantity = coinsCurrencyInfo.quantityWithDiscount;
            }
            PostPaymentPageUserActionEvent(paymentPage, coinsCurrencyInfo, quantity, isCompleted);
        }

        /// <summary>
        /// Overload resolution uses the static type, so a coin package passed as CurrencyInfoBase
        /// lands here and is sent without a quantity.
        /// </summary>
        public void PostPaymentPageUserActionEvent(IPaymentPageBase paymentPage, CurrencyInfoBase currencyInfoBase,
            bool isCompleted)
        {
            PostPaymentPageUserActionEvent(paymentPage, currencyInfoBase, null, isCompleted);
        }

        /// <summary>
        /// Quantity is copied only when currency info is present, so a quantity given with null
        /// currency info is dropped.
        /// </summary>
        private void PostPaymentPageUserActionEvent(IPaymentPageBase paymentPage, CurrencyInfoBase currencyInfo,
            double? quantity, bool isCompleted)
        {
            double? cost = null;
            int? optionId = null;
            double? quantityValue = null;

            int? pageId = null;
            string backgroundUrl = null;
            
            if (paymentPage != null)
            {
                pageId = paymentPage.PaymentPageId;
                backgroundUrl = paymentPage.BackgroundUrl;
            }
            
            if (currencyInfo != null)
            {
                cost = currencyInfo.cost;
                optionId = currencyInfo.optionId;
                quantityValue = quantity;
            }
            
            _eventStream.Write(EsEvents.PaymentPageUserAction(TranFunnelId,
                backgroundUrl, null, isCompleted ? 1 : 0,
                cost?.ToString(CultureInfo.InvariantCulture), null, optionId?.ToString(CultureInfo.InvariantCulture),
                quantityValue?.ToString(CultureInfo.InvariantCulture),
                isQuickBuyPayment: 1,
                skuAdditionalData: null,
                pageId: pageId?.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Purchased maps to 1 and any other status maps to 0.
        /// </summary>
        public void PostProviderBuyDialogUserActionEvent(PaymentStatusV2 paymentStatus, bool isNps)
        {
            _eventStream.Write(EsEvents.ProviderBuyDialogUserAction(TranFunnelId,
               paymentStatus == PaymentStatusV2.Purchased ? 1 : 0, isNps));
        }

        /// <summary>
        /// Applies the same 1-or-0 encoding to the InAppPurchases status type.
        /// </summary>
        public void PostProviderBuyDialogUserActionEvent(InAppPurchases.PurchaseStatus purchaseStatus, bool isNps)
        {
            _eventStream.Write(EsEvents.ProviderBuyDialogUserAction(TranFunnelId,
               purchaseStatus == InAppPurchases.PurchaseStatus.Purchased ? 1 : 0, isNps));
        }

        public void PostPaymentFailedEvent(PaymentInfo paymentInfo)
        {
            // Enum-derived fields fall back to empty strings when paymentInfo is null, while
            // reference fields stay null; the payment option type then defaults to 1 and isNps is
            // always true.
            _eventStream.Write(EsEvents.PaymentFailed(TranFunnelId,
                paymentInfo?.ProductType.ToString() ?? string.Empty,
                paymentInfo?.ProductName,
                paymentInfo?.TransactionId.ToString() ?? string.Empty,
                paymentInfo?.TransactionStatus,
                paymentInfo?.ProductCost,
                paymentInfo?.Status.ToString() ?? string.Empty,
                paymentInfo?.Error.ToString() ?? string.Empty,
                paymentInfo?.ErrorDescription,
                paymentInfo?.PurchaseData,
                isNps: true,
                paymentInfo is null ? 1 : (int)paymentInfo.PaymentOptionType));
        }

        public void PostPaymentSuccessEvent(PaymentInfo paymentInfo)
        {
            // Builds the same fields as the failure event except TransactionStatus, through the
            // internal event factory.
            _eventStream.Write(EsEventsInternal.PaymentSuccess(TranFunnelId,
                paymentInfo?.ProductType.ToString() ?? string.Empty,
                paymentInfo?.ProductName,
                paymentInfo?.TransactionId.ToString() ?? string.Empty,
                paymentInfo?.ProductCost,
                paymentInfo?.Status.ToString() ?? string.Empty,
                paymentInfo?.Error.ToString() ?? string.Empty,
                paymentInfo?.ErrorDescription,
                paymentInfo?.PurchaseData,
                isNps: true,
                paymentInfo is null ? 1 : (int)paymentInfo.PaymentOptionType));
        }

        public void PostTransactionCreatedEvent(long transactionId)
        {
            _eventStream.Write(EsEvents.TransactionCreated(TranFunnelId, transactionId, true));
        }

        public void PostTransactionFailedEvent(long transactionId)
        {
            _eventStream.Write(EsEventsInternal.TransactionFailed(TranFunnelId, transactionId, true));
        }

        public void PostPaymentRecoveryFailEvent(InAppPurchases.IPayment<PaymentExtra> payment)
        {
            // Product type and transaction id come from Extra, so a payment without it is not
            // reported at all.
            if (payment?.Extra is null) return;

            // Cost is null when TransactionStatusEntity is missing, and the payment option type is
            // fixed at 1.
            _eventStream.Write(EsEventsInternal.PaymentRecoveryFail(TranFunnelId,
                payment.Extra.ProductType.ToString(),
                payment.ProductName,
                payment.Extra.TransactionId,
                payment.Extra.TransactionStatusEntity?.Cost.ToString(CultureInfo.InvariantCulture),
                payment.VerifyStatus.ToString(),
                payment.Error.ToString(),
                payment.ErrorDescription, 1));
        }

        public void PostPaymentRecoveredEvent(InAppPurchases.IPayment<PaymentExtra> payment)
        {
            if (payment?.Extra is null) return;

            _eventStream.Write(EsEventsInternal.PaymentRecoveryOk(TranFunnelId,
                payment.Extra.ProductType.ToString(),
                payment.ProductName,
                payment.Extra.TransactionId,
                payment.Extra.TransactionStatusEntity?.Cost.ToString(CultureInfo.InvariantCulture),
                payment.VerifyStatus.ToString(),
                payment.Error.ToString(),
                payment.ErrorDescription, 1));
        }

        public void PostPaymentFlowRecoveredEvent(string productName, string transactionId, double cost, string status, int paymentOptionType)
        {
            // Flow-based recovery has no product type, so an empty string is sent, and both error
            // fields are null.
            _eventStream.Write(EsEventsInternal.PaymentRecoveryOk(TranFunnelId,
                string.Empty,
                productName,
                transactionId,
                cost.ToString(CultureInfo.InvariantCulture),
                status, null, null, paymentOptionType));
        }

        public void PostPaymentFlowRecoveryFailEvent(string productName, string transactionId, double cost, string error,
            string errorDescription, int paymentOptionType)
        {
            // Here the status is sent as an empty string, while the caller's error and description
            // pass through unchanged.
            _eventStream.Write(EsEventsInternal.PaymentRecoveryFail(TranFunnelId,
                string.Empty,
                productName,
                transactionId,
                cost.ToString(CultureInfo.InvariantCulture),
                string.Empty, error, errorDescription, paymentOptionType));
        }
    }
}
