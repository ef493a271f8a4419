using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Messaging;

namespace Slots.Common.Messaging
{
    /// <summary>
    /// Empty <see cref="IMessenger"/> implementation. It's add some sanity when messages are being subscribed, but there is no way how to get them
    /// </summary>
    [UsedImplicitly]
    public class MessengerStub : IMessenger
    {
        public Task<SubscriptionToken<TPayload>> Subscribe<TPayload>(
            Func<Message<TPayload>, Task<bool>> asyncHandler,
            string subscriptionKey,
            MessageReplayMode replayMode)
        {
            return Task.FromResult(new SubscriptionToken<TPayload>(this, asyncHandler));
        }

        public void Unsubscribe<TPayload>(Func<Message<TPayload>, Task<bool>> asyncHandler)
        {
        }

        public void Dispose()
        {
        }
    }
}
