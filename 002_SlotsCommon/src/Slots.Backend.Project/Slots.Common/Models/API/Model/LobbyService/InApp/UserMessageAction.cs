/*
 * Pairs a message action with its string data; the extension methods classify actions, with
 * IsPaymentAction accepting a fixed set of buy, XP-multiplier, payment-page and refills-or-wheels
 * actions or any action IsBuyUrlAction accepts.
 */
namespace Slots.Common.API.Model.LobbyService.InApp
{
    public class UserMessageAction
    {
        public MessageAction Action { get; }
        public string ActionData { get; }

        public UserMessageAction(MessageAction action, string data)
        {
            this.Action = action;
            this.ActionData = data;
        }
    }

    public static class UserMessageActionExtensions
    {
        /// <summary>
        /// The action itself must be non-null, since its Action member is read directly.
        /// </summary>
        public static bool IsPaymentAction(this UserMessageAction action)
            => action.Action == MessageAction.OpenBuyCoins
                || action.Action == MessageAction.PurchaseXpMultiplier
                || action.Action == MessageAction.TriggerGenericPaymentPage
                || action.Action == MessageAction.TriggerGenericPaymentPageUpsell
                || action.Action == MessageAction.ClickToOpenGenericPaymentPage
                || action.Action == MessageAction.ClickToOpenGenericPaymentPageUpsell
                || action.Action == MessageAction.ClickToOpenRefillsOrWheelsPP
                || action.Action == MessageAction.TriggerRefillsOrWheelsPP
                || action.IsBuyUrlAction();

        /// <summary>
        /// True only for OpenLink whose data, lowercased, equals #buy, so #Buy also matches; null
        /// ActionData yields false rather than throwing.
        /// </summary>
        public static bool IsBuyUrlAction(this UserMessageAction action)
            => action.Action == MessageAction.OpenLink
               && action.ActionData?.ToLower() == "#buy";
    }
}
