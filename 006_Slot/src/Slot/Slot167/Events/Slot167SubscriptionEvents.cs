/*
 * Three message types, Stop, MakeRequest and Unsubscribe, that carry no data; only their type is
 * meaningful.
 */
namespace TelmeRia.Slot.Slot.Slot167.Events
{
    public static class Slot167SubscriptionEvents
    {
        public class Stop
        {
            public Stop() { }
        }

        public class MakeRequest
        {
            public MakeRequest() { }
        }

        public class Unsubscribe
        {
            public Unsubscribe() { }
        }
    }
}
