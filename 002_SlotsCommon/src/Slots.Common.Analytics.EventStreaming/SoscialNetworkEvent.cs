/*
 * Defines social network event names and an event builder that takes the enum member's name,
 * through ToString, as its event name. For example, EMAIL_UPSELL_SHOWN becomes the name
 * "EMAIL_UPSELL_SHOWN". The info method passes a free-form string to AddArgument with the key
 * "info" and returns the same instance, so calls can be chained.
 */
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;

namespace Slots.Common.Analytics.EventStreaming
{
    public enum SocialNetEvents
    {
        LOGIN,
        NO_FRIENDS_DURING_LOGIN,
        NO_EMAIL_DURING_LOGIN,
        EMAIL_UPSELL_SHOWN,
        FRIENDS_UPSELL_SHOWN,
        EMAIL_UPSELL_GRANTED,
        FRIENDS_UPSELL_GRANTED,
        PUBLISH_SHOWN,
        PUBLISH_GRANTED,
        INVITE_FRIENDS_SHOWN,
        INVITE_FRIENDS_INVITED
    }

    public class SocialNetworkEvent : EventInfo
    {
        public SocialNetworkEvent(SocialNetEvents eventName) : base(eventName.ToString()) { }

        public SocialNetworkEvent info(string value)
        {
            AddArgument(value, "info");
            return this;
        }

    }

}
