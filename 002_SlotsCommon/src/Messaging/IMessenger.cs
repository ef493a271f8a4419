using System;
using System.Threading.Tasks;
using Slots.Common.Messaging;

namespace Messaging
{
    /// <summary>
    /// Hands the messages of a type to the handlers subscribed to it.
    /// A handler answers true when it has handled the message.
    /// </summary>
    public interface IMessenger : IDisposable
    {
        Task<SubscriptionToken<TPayload>> Subscribe<TPayload>(
            Func<Message<TPayload>, Task<bool>> asyncHandler,
            string subscriptionKey,
            MessageReplayMode replayMode);

        void Unsubscribe<TPayload>(Func<Message<TPayload>, Task<bool>> asyncHandler);
    }
}
