using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.SimpleMessageManager;

namespace Slots.Common
{
    /// <summary>
    /// Dispatches a message to every listener that implements IListener&lt;TMessage&gt;,
    /// and string-keyed payloads to the subscribers of their key.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly object _sync = new object();
        private readonly List<ListenerRef> _listeners = new List<ListenerRef>();
        private readonly List<Subscription> _subscriptions = new List<Subscription>();
        private readonly Action<Action> _defaultMarshal;

        public EventAggregator(Action<Action> defaultMarshal = null)
        {
            _defaultMarshal = defaultMarshal;
        }

        public string Tag { get; set; }

        public IEventSubscriptionManager AddListener(object listener, bool? holdStrongReference = null)
        {
            if (listener == null) throw new ArgumentNullException(nameof(listener));
            lock (_sync)
            {
                if (_listeners.All(l => !ReferenceEquals(l.Target, listener)))
                    _listeners.Add(new ListenerRef(listener, holdStrongReference ?? false));
            }
            return this;
        }

        public IEventSubscriptionManager RemoveListener(object listener)
        {
            lock (_sync) _listeners.RemoveAll(l => l.Target == null || ReferenceEquals(l.Target, listener));
            return this;
        }

        public bool HasSubscriber<TMessage>() where TMessage : class => ListenersOf<TMessage>().Any();

        public void SendMessageAsync<TMessage>(Action<Action> marshal = null) where TMessage : new()
            => SendMessageAsync(new TMessage(), marshal);

        /// <summary>Publishes the message on another thread, after the messages sent before it; a message sent after it
        /// (async or not) is published after it too, unless one of them is being published on another thread then.</summary>
        public void SendMessageAsync<TMessage>(TMessage message, Action<Action> marshal = null)
        {
            var m = marshal ?? _defaultMarshal;
            Action send = () => Publish(message);
            lock (_pending) _pending.Enqueue(new Task(m != null ? () => m(send) : send));
            Task.Run(PublishPending);
        }

        // the async messages not yet published, in the order sent (a listener's exception stays in its task, as on another thread)
        private readonly Queue<Task> _pending = new Queue<Task>();
        private bool _publishing;

        // one thread at a time publishes them, and no thread waits for another's (a listener may wait for the game thread)
        private void PublishPending()
        {
            while (true)
            {
                Task next;
                lock (_pending)
                {
                    if (_publishing || _pending.Count == 0)
                        return;
                    _publishing = true;
                    next = _pending.Dequeue();
                }
                next.RunSynchronously();
                lock (_pending) _publishing = false;
            }
        }

        public void SendMessage<TMessage>(Action<Action> marshal = null) where TMessage : new()
            => SendMessage(new TMessage(), marshal);

        public void SendMessage<TMessage>(TMessage message, Action<Action> marshal = null)
        {
            PublishPending();
            var m = marshal ?? _defaultMarshal;
            if (m != null) m(() => Publish(message));
            else Publish(message);
        }

        public Subscription Subscribe(string eventKey, Func<EventPayload, Task> action)
        {
            var subscription = new Subscription(eventKey, action);
            lock (_sync) _subscriptions.Add(subscription);
            return subscription;
        }

        public void Unsubscribe(string eventKey, Func<EventPayload, Task> action)
        {
            lock (_sync) _subscriptions.RemoveAll(s => s.EventKey == eventKey && s.Action == action);
        }

        public Task PublishAsync(string eventKey, EventPayload payload = null)
        {
            Subscription[] subscriptions;
            lock (_sync) subscriptions = _subscriptions.Where(s => s.EventKey == eventKey).ToArray();
            return Task.WhenAll(subscriptions.Select(s => s.Action(payload ?? EventPayload.Empty)));
        }

        private void Publish<TMessage>(TMessage message)
        {
            foreach (var listener in ListenersOf<TMessage>())
                listener.Handle(message);
        }

        private List<IListener<TMessage>> ListenersOf<TMessage>()
        {
            lock (_sync)
            {
                _listeners.RemoveAll(l => l.Target == null);
                return _listeners.Select(l => l.Target).OfType<IListener<TMessage>>().ToList();
            }
        }

        private sealed class ListenerRef
        {
            private readonly object _strong;
            private readonly WeakReference _weak;

            public ListenerRef(object listener, bool holdStrongReference)
            {
                if (holdStrongReference) _strong = listener;
                else _weak = new WeakReference(listener);
            }

            public object Target => _strong ?? _weak.Target;
        }
    }
}
