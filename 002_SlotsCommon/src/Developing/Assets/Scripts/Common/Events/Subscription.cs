/*
 * Pairs an event key with the asynchronous handler that receives that event's EventPayload; both
 * are fixed at construction.
 */
using System;
using System.Threading.Tasks;

namespace Slots.Common.SimpleMessageManager
{
    public class Subscription
    {
        public string EventKey { get; }
        public Func<EventPayload, Task> Action { get; }

        public Subscription(string eventKey, Func<EventPayload, Task> action)
        {
            EventKey = eventKey;
            Action = action;
        }
    }
}
