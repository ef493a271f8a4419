/*
 * Subscribes to the connection's raw messages when built and parses each one once on arrival. The
 * parsed message is stored under its type and handed, without waiting, to a snapshot of that
 * type's handlers. Payload conversion happens inside each handler's call, so conversion and
 * handler errors both surface through MessageFailed. One lock guards both tables, and handlers
 * always run outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.Messaging;

namespace Messaging
{
    /// <summary>
    /// Hands the raw messages of a connection to the handlers subscribed to their type: the converter reads each
    /// message's id and type, then its payload as the DTO each handler asks for. The messages received are kept
    /// per type, so that a handler subscribing later can have the last one or all of them replayed.
    /// </summary>
    public class Messenger<TRawMessage, TRawPayload> : IMessenger
    {
        private readonly IMessageConverter<TRawMessage, TRawPayload> _converter;
        private readonly Action<Action<TRawMessage>> _unsubscribeFromRawMessages;
        private readonly object _sync = new object();
        private readonly Dictionary<string, List<Subscription>> _subscriptions = new Dictionary<string, List<Subscription>>();
        /// <summary>
        /// Every message that parsed is kept here until Dispose, and replay reads from it.
        /// </summary>
        private readonly Dictionary<string, List<ParsedRawMessage<TRawMessage, TRawPayload>>> _received = new Dictionary<string, List<ParsedRawMessage<TRawMessage, TRawPayload>>>();

        // subscribeToRawMessages / unsubscribeFromRawMessages add and remove the handler of the connection's raw messages.
        public Messenger(IMessageConverter<TRawMessage, TRawPayload> converter,
            Action<Action<TRawMessage>> subscribeToRawMessages,
            Action<Action<TRawMessage>> unsubscribeFromRawMessages)
        {
            _converter = converter;
            _unsubscribeFromRawMessages = unsubscribeFromRawMessages;
            // Raw messages can arrive before any Subscribe; they are stored and can still be
            // replayed.
            subscribeToRawMessages(OnRawMessage);
        }

        public event Action<Exception> MessageFailed;

        public async Task<SubscriptionToken<TPayload>> Subscribe<TPayload>(
            Func<Message<TPayload>, Task<bool>> asyncHandler,
            string subscriptionKey,
            MessageReplayMode replayMode)
        {
            // Keeps the original delegate for Unsubscribe to compare against, plus a wrapper that
            // builds this handler's typed Message.
            var subscription = new Subscription(asyncHandler, parsed => asyncHandler(ToMessage<TPayload>(parsed)));
            List<ParsedRawMessage<TRawMessage, TRawPayload>> replay;
            lock (_sync)
            {
                if (!_subscriptions.TryGetValue(subscriptionKey, out var subscriptions))
                {
                    _subscriptions[subscriptionKey] = subscriptions = new List<Subscription>();
                }

                subscriptions.Add(subscription);

                _received.TryGetValue(subscriptionKey, out var received);
                // NoReplay, or no stored message, gives nothing. ReplayLast skips all but one, so
                // with 3 stored it replays the third, and any other mode replays all in arrival
                // order. ToList copies them so they can be awaited after the lock is left.
                replay = received == null || replayMode == MessageReplayMode.NoReplay
                    ? new List<ParsedRawMessage<TRawMessage, TRawPayload>>()
                    : replayMode == MessageReplayMode.ReplayLast ? received.Skip(received.Count - 1).ToList() : received.ToList();
            }

            // The subscription is already registered, so a message arriving during replay can
            // reach the handler before replay finishes.
            foreach (var parsed in replay)
            {
                await Handle(subscription, parsed).ConfigureAwait(false);
            }

            return new SubscriptionToken<TPayload>(this, asyncHandler);
        }

        public void Unsubscribe<TPayload>(Func<Message<TPayload>, Task<bool>> asyncHandler)
        {
            lock (_sync)
            {
                foreach (var subscriptions in _subscriptions.Values)
                {
                    // Removes the handler under every key by delegate equality; emptied lists stay
                    // in the table.
                    subscriptions.RemoveAll(s => Equals(s.Handler, asyncHandler));
                }
            }
        }

        public void Dispose()
        {
            // The same method group is passed as in the constructor, so the raw-message handler
            // added there is the one removed.
            _unsubscribeFromRawMessages(OnRawMessage);
            lock (_sync)
            {
                _subscriptions.Clear();
                _received.Clear();
            }
        }

        private void OnRawMessage(TRawMessage rawMessage)
        {
            ParsedRawMessage<TRawMessage, TRawPayload> parsed;
            try
            {
                parsed = _converter.GetParsedRawMessage(rawMessage);
            }
            catch (Exception e)
            {
                // A message that can't be parsed is reported and dropped: it is neither stored nor
                // dispatched.
                MessageFailed?.Invoke(e);
                return;
            }

            List<Subscription> subscriptions;
            lock (_sync)
            {
                if (!_received.TryGetValue(parsed.MessageType, out var received))
                {
                    _received[parsed.MessageType] = received = new List<ParsedRawMessage<TRawMessage, TRawPayload>>();
                }

                received.Add(parsed);
                // Copying the list lets handlers subscribe or unsubscribe during dispatch without
                // changing this loop.
                subscriptions = _subscriptions.TryGetValue(parsed.MessageType, out var found) ? found.ToList() : new List<Subscription>();
            }

            foreach (var subscription in subscriptions)
            {
                // Handlers are started one after another and not awaited, so they can run at the
                // same time.
                _ = Handle(subscription, parsed);
            }
        }

        private async Task Handle(Subscription subscription, ParsedRawMessage<TRawMessage, TRawPayload> parsed)
        {
            try
            {
                // The handler's bool result is not used here.
                await subscription.Invoke(parsed).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                MessageFailed?.Invoke(e);
            }
        }

        /// <summary>
        /// The payload is converted separately for each handler, so handlers of one key may ask for
        /// different payload types.
        /// </summary>
        private Message<TPayload> ToMessage<TPayload>(ParsedRawMessage<TRawMessage, TRawPayload> parsed) =>
            new Message<TPayload>(parsed.MessageId, parsed.MessageType, _converter.GetPayload<TPayload>(parsed));

        private class Subscription
        {
            public Subscription(object handler, Func<ParsedRawMessage<TRawMessage, TRawPayload>, Task<bool>> invoke)
            {
                Handler = handler;
                Invoke = invoke;
            }

            public object Handler { get; }

            public Func<ParsedRawMessage<TRawMessage, TRawPayload>, Task<bool>> Invoke { get; }
        }
    }
}
