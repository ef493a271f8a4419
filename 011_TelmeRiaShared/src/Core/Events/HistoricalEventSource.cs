/*
 * Provides in-process events. EventSource<T> keeps a locked list of handlers and calls a snapshot
 * of it on Raise; HistoricalEventSource<T> also records every raised value and replays that record
 * to each new subscriber. The non-generic variants adapt parameterless actions onto a bool
 * payload. Sync is shared with subclasses, so the history and the handler list change under one
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Core.Events
{
    /// <summary>An event that calls its subscribers when raised.</summary>
    public class EventSource<T> : IDisposable
    {
        private readonly List<Action<T>> _handlers = new List<Action<T>>();
        protected readonly object Sync = new object();

        public virtual IDisposable Subscribe(Action<T> handler)
        {
            lock (Sync) _handlers.Add(handler);
            // The returned subscription removes the handler when disposed; disposing it more than
            // once has no further effect.
            return new Subscription(() => Unsubscribe(handler));
        }

        public void SubscribeWithCancellation(Action<T> handler, CancellationToken cancellationToken)
        {
            var subscription = Subscribe(handler);
            // Cancelling the token disposes the subscription, which unsubscribes the handler.
            cancellationToken.Register(subscription.Dispose);
        }

        public void Unsubscribe(Action<T> handler)
        {
            // Removes only the first matching entry, so a handler subscribed twice must be removed
            // twice.
            lock (Sync) _handlers.Remove(handler);
        }

        public virtual void Raise(T value)
        {
            Action<T>[] handlers;
            // Handlers run outside the lock on a snapshot, so one may subscribe or unsubscribe
            // while it is being called.
            lock (Sync) handlers = _handlers.ToArray();
            foreach (var handler in handlers) handler(value);
        }

        public virtual void Clear()
        {
            lock (Sync) _handlers.Clear();
        }

        public void Dispose() => Clear();

        private sealed class Subscription : IDisposable
        {
            private Action _dispose;
            public Subscription(Action dispose) { _dispose = dispose; }
            public void Dispose() => Interlocked.Exchange(ref _dispose, null)?.Invoke();
        }
    }

    /// <summary>An event that also keeps what was raised, and gives it to whoever subscribes later.</summary>
    public class HistoricalEventSource<T> : EventSource<T>
    {
        private readonly List<T> _history = new List<T>();

        public override IDisposable Subscribe(Action<T> handler)
        {
            T[] history;
            IDisposable subscription;
            // The history is copied and the handler added under one lock. Monitor locks are
            // reentrant, so base.Subscribe can take Sync again, and the replay then runs outside
            // the lock.
            lock (Sync)
            {
                history = _history.ToArray();
                subscription = base.Subscribe(handler);
            }
            foreach (var value in history) handler(value);
            return subscription;
        }

        /// <summary>Subscribes, handing the subscriber what was raised before (as Subscribe does).</summary>
        public IDisposable SubscribeWithReplay(Action<T> handler) => Subscribe(handler);

        /// <summary>
        /// Replays as well, because SubscribeWithCancellation calls the overridden Subscribe.
        /// </summary>
        public void SubscribeWithReplayWithCancellation(Action<T> handler, CancellationToken cancellationToken)
            => SubscribeWithCancellation(handler, cancellationToken);

        public override void Raise(T value)
        {
            lock (Sync) _history.Add(value);
            base.Raise(value);
        }

        public override void Clear()
        {
            // Clears the history too, so later subscribers get no replay.
            lock (Sync) _history.Clear();
            base.Clear();
        }
    }

    public class EventSource : EventSource<bool>
    {
        // the handler each subscribed action is called through, so that Unsubscribe(action) finds it
        private readonly Dictionary<Action, Action<bool>> _handlers = new Dictionary<Action, Action<bool>>();

        public IDisposable Subscribe(Action handler) => Subscribe(HandlerOf(handler));
        public void SubscribeWithCancellation(Action handler, CancellationToken cancellationToken) => SubscribeWithCancellation(HandlerOf(handler), cancellationToken);

        public void Unsubscribe(Action handler)
        {
            Action<bool> wrapped;
            lock (Sync)
            {
                // An action that was never subscribed has no wrapper, so there is nothing to
                // remove.
                if (!_handlers.TryGetValue(handler, out wrapped)) return;
            }
            Unsubscribe(wrapped);
        }

        public void Raise() => Raise(true);

        private Action<bool> HandlerOf(Action handler)
        {
            lock (Sync)
            {
                // Subscribing the same action twice adds the same wrapper twice.
                if (!_handlers.TryGetValue(handler, out var wrapped))
                    _handlers[handler] = wrapped = _ => handler();
                return wrapped;
            }
        }
    }

    public class HistoricalEventSource : HistoricalEventSource<bool>
    {
        /// <summary>
        /// The wrapper is not kept, so these subscriptions end by disposing the returned
        /// subscription, cancelling the token, or calling Clear.
        /// </summary>
        public IDisposable Subscribe(Action handler) => Subscribe(_ => handler());
        public void SubscribeWithCancellation(Action handler, CancellationToken cancellationToken) => SubscribeWithCancellation(_ => handler(), cancellationToken);
        public void Raise() => Raise(true);
    }
}
