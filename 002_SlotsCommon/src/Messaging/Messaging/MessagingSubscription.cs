/*
 * Binds a message type to a typed handler. DtoType records TDto, which MessagingClient
 * deserializes into before calling Handle. Handle casts the object back to TDto, so a mismatched
 * object throws, and MessagingClient reports that through SubscriptionHandlerFailed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Messaging
{
    public class MessagingSubscription<TDto> : IMessagingSubscription
    {
        [SuppressMessage("ReSharper", "RedundantAutoPropertyInitializer")]
        public string Type { get; } = null!;
        public System.Type DtoType { get; }

        private readonly System.Action<TDto> _handler;

        public MessagingSubscription(string type, System.Action<TDto> handler)
        {
            Type = type;
            DtoType = typeof(TDto);

            _handler = handler;
        }

        public void Handle(object dto) => _handler.Invoke((TDto) dto);
    }
}
