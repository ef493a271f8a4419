/*
 * Returned by MessagingClient.Subscribe. Unsubscribe removes exactly this subscription from its
 * client, and calling it again has no further effect.
 */
namespace Messaging
{
    public class MessagingSubscriptionToken
    {
        private readonly MessagingClient _client;
        private readonly IMessagingSubscription _subscription;

        public MessagingSubscriptionToken(MessagingClient client, IMessagingSubscription subscription)
        {
            _client = client;
            _subscription = subscription;
        }

        public void Unsubscribe()
        {
            _client?.Unsubscribe(_subscription);
        }
    }
}
