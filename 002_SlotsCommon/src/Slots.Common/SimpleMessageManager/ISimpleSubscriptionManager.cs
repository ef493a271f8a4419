/*
 * Subscribes async handlers to string event keys, returning a Subscription, and unsubscribes by
 * the same key and delegate.
 */
using Slots.Common.API.Model;
using System;
using System.Threading.Tasks;

namespace Slots.Common.SimpleMessageManager
{
    public interface ISimpleSubscriptionManager
    {
        Subscription Subscribe(string eventKey, Func<EventPayload, Task> action);

        void Unsubscribe(string eventKey, Func<EventPayload, Task> action);        
    }
}
