/*
 * Keeps the messenger together with the async handler it was subscribed with, so that Unsubscribe
 * or Dispose removes that handler once; the first call clears the messenger reference, and any
 * later call does nothing.
 */
using System;
using System.Threading.Tasks;

namespace Messaging
{
    /// <summary>
    /// Keeps a subscription of <see cref="IMessenger"/>; disposing it unsubscribes the handler.
    /// </summary>
    public class SubscriptionToken<TPayload> : IDisposable
    {
        private IMessenger _messenger;

        public SubscriptionToken(IMessenger messenger, Func<Message<TPayload>, Task<bool>> asyncHandler)
        {
            _messenger = messenger;
            AsyncHandler = asyncHandler;
        }

        public Func<Message<TPayload>, Task<bool>> AsyncHandler { get; }

        public void Unsubscribe()
        {
            _messenger?.Unsubscribe(AsyncHandler);
            _messenger = null;
        }

        public void Dispose() => Unsubscribe();
    }
}
