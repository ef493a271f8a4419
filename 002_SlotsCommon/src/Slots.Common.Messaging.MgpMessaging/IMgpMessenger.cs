using Messaging;

namespace Slots.Common.Messaging.MgpMessaging
{
    /// <summary>
    /// <see cref="IMessenger"/> fed by a <see cref="MessagingClient"/>; keeps the messages nobody was subscribed to.
    /// </summary>
    public interface IMgpMessenger : IMessenger
    {
        void SetMessagingClient(MessagingClient client);

        void MessagingClientOnUnsubscribedDtoReceived(string key, object payload);
    }
}
