/*
 * Names Facebook login, permission-upsell, publish and friend-invite steps as enum values for
 * event-streaming analytics.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public enum FacebookEvents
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
}
