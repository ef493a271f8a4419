/*
 * Writes payment-funnel analytics events for one transaction funnel id. The events come in
 * impression and user-action pairs for each surface: monetization dialogs, personal offers, in-app
 * messages, payment pages and provider buy dialogs. Further methods report payment, transaction
 * and recovery outcomes. Writers come from IEventStreamWritersFactory, which either generates the
 * funnel id or takes it from the caller.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.API.Model.PersonalOffers2;
using Slots.Common.DeviceInfo;
using Slots.Common.Entities.Inbox.Promocodes;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.PaymentsV2;
using Slots.Common.PaymentsV2.NPS;
using PaymentExtra = Slots.Common.PaymentsV2.NPS.PaymentExtra;

namespace Slots.Common.Analytics.EventStreaming.Payments
{
    public interface IEventStreamPaymentsWriter
    {
        /// <summary>
        /// The funnel id this writer's events belong to, fixed by the factory call that created the
        /// writer.
        /// </summary>
        string TranFunnelId { get; }

        /// <summary>
        /// Dialog_Name: UserBuyAction
        /// </summary>
        void PostUserBuyActionEvent(BuyActionSource buyActionSource, ILantavexDeviceInfo deviceInfo, ApplicationState applicationState);

        /// <summary>
        /// Dialog_Name: Show_DataModelAppsCurrenciesCoins
        /// </summary>
        void PostMonetizationDialogImpressionEvent(CurrencyInfoBase currencyInfo, bool isSuccess, string dialogName = null);

        /// <summary>
        /// Dialog_Name: UserAction_DataModelAppsCurrenciesCoins
        /// </summary>
        void PostMonetizationDialogUserActionEvent(CurrencyInfoBase currencyInfo, bool isCompleted, string dialogName = null);

        /// <summary>
        /// As with the other pairs, the impression method takes isSuccess and the user-action
        /// method takes isCompleted; personal offers are passed as IPersonalOfferEsInfo.
        /// </summary>
        void PostPo2ImpressionEvent(IPersonalOfferEsInfo offer, bool isSuccess);
        void PostPo2UserActionEvent(IPersonalOfferEsInfo offer, bool isCompleted);

        void PostInAppImpressionEvent(UserMessage inAppMessage, bool isSuccess);
        /// <summary>
        /// In-app user actions take the UserAction enum instead of a completed flag, so a cancel
        /// and a click are reported apart.
        /// </summary>
        void PostInAppUserActionEvent(UserMessage inAppMessage, UserAction userAction);

        void PostPaymentPageImpressionEvent(IPaymentPageBase paymentPage, PromocodeEntity promocode, bool isSuccess);

        /// <summary>
        /// Two overloads exist, one for CoinsCurrencyInfo and one for any CurrencyInfoBase; C#
        /// picks between them by the argument's compile-time type.
        /// </summary>
        void PostPaymentPageUserActionEvent(IPaymentPageBase paymentPage, CoinsCurrencyInfo coinsCurrencyInfo, bool isCompleted);
        void PostPaymentPageUserActionEvent(IPaymentPageBase paymentPage, CurrencyInfoBase currenctyInfoBase, bool isCompleted);
        
        /// <summary>
        /// Dialog_UserAction_DataModelAppsTransactionsProductName
        /// </summary>
        void PostProviderBuyDialogUserActionEvent(PaymentStatusV2 paymentStatus, bool isNps);
        /// <summary>
        /// Reports the same event from either payment path, PaymentStatusV2 or
        /// InAppPurchases.PurchaseStatus, and isNps marks which path it came from.
        /// </summary>
        void PostProviderBuyDialogUserActionEvent(InAppPurchases.PurchaseStatus paymentStatus, bool isNps);

        void PostPaymentFailedEvent(PaymentInfo paymentInfo);
        
        void PostPaymentSuccessEvent(PaymentInfo paymentInfo);
        
        /// <summary>
        /// Transaction creation and failure are reported by their numeric transaction id alone.
        /// </summary>
        void PostTransactionCreatedEvent(long transactionId);

        void PostTransactionFailedEvent(long transactionId);

        /// <summary>
        /// Payment recovery reports the whole IPayment with its PaymentExtra, while the
        /// flow-recovery methods below take plain fields instead.
        /// </summary>
        void PostPaymentRecoveryFailEvent(InAppPurchases.IPayment<PaymentExtra> payment);
        void PostPaymentRecoveredEvent(InAppPurchases.IPayment<PaymentExtra> payment);

        /// <summary>
        /// Flow-recovery events take a product name, a string transaction id, a cost and an int
        /// paymentOptionType; the failure variant has error and errorDescription where this one has
        /// status.
        /// </summary>
        void PostPaymentFlowRecoveredEvent(
            string productName,
            string transactionId,
            double cost,
            string status,
            int paymentOptionType);

        void PostPaymentFlowRecoveryFailEvent(
            string productName,
            string transactionId,
            double cost,
            string error,
            string errorDescription,
            int paymentOptionType);
    }
}
