/*
 * Keeps a list of every subscription made through the wrapped IEventAggregator, so one Dispose
 * call removes them all. Subscribe records the Subscription the aggregator returns, Unsubscribe
 * drops matching records, and PublishAsync passes straight through. Dispose empties the list, so a
 * second call does nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.SimpleMessageManager
{
    public class CompositeSubscription : IDisposable
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();
        private readonly IEventAggregator _eventAggregator;
       
        public CompositeSubscription(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public Task PublishAsync(string eventKey, EventPayload payload = null)
        {
            return _eventAggregator.PublishAsync(eventKey, payload);
        }

        public void Subscribe(string eventKey, Func<EventPayload, Task> action)
        {
            _subscriptions.Add(_eventAggregator.Subscribe(eventKey, action));
        }
        public void Unsubscribe(string eventKey, Func<EventPayload, Task> action)
        {
            _eventAggregator.Unsubscribe(eventKey, action);
            // RemoveAll drops every record with this key and an equal delegate, so a handler
            // subscribed twice loses both records.
            _subscriptions.RemoveAll(s => s.EventKey == eventKey && s.Action == action);
        }
     
        public void Dispose()
        {
            _subscriptions.ForEach(sub => _eventAggregator.Unsubscribe(sub.EventKey, sub.Action));
            _subscriptions.Clear();
        }
    }
}
