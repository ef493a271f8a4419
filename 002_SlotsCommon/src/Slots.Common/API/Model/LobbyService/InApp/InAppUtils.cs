/*
 * Extension predicates that sort message types and actions into in-app categories and detect
 * journey messages by their event type and data type.
 */
namespace Slots.Common.API.Model.LobbyService.InApp
{
    public static class InAppUtils
    {
        public static bool IsMarketingAreaInApp(this MessageType messageType)
        {
            return messageType == MessageType.LobbyBanner || messageType == MessageType.InboxBanner;
        }

        public static bool IsMarketingAndMonetizationInApp(this MessageType messageType)
        {
            return messageType == MessageType.Widget;
        }

        public static bool IsStoreBannerInApp(this MessageType messageType)
        {
            return messageType == MessageType.StoreBanner;
        }

        public static bool IsPaymentPageTriggersInApp(this MessageAction action)
        {
            return action == MessageAction.TriggerGenericPaymentPage || action == MessageAction.TriggerGenericPaymentPageUpsell;
        }

        /// <summary>
        /// Accepts either news feed variant, while the forced check below accepts only NewsFeed, so
        /// every forced journey message is also a journey message. Data is read only after
        /// EventType matches Journey, so a non-journey message with null Data returns false.
        /// </summary>
        public static bool IsJourneyInAppMessage(this UserMessage userMessage)
        {
            return userMessage.EventType == InAppEvents.Journey
                && (userMessage.Data.Type == MessageType.NewsFeed || userMessage.Data.Type == MessageType.NewsFeedWithoutForcedOpening);
        }

        public static bool IsForcedJourneyInAppMessage(this UserMessage userMessage)
        {
            return userMessage.EventType == InAppEvents.Journey && userMessage.Data.Type == MessageType.NewsFeed;
        }
    }
}
