/*
 * Abstract base for messages that carry a single long count, set once by the subclass constructor.
 */
namespace TelmeRia.Slot.Events
{
    public abstract class BaseCountEvent
    {
        public long Count { get; private set; }

        protected BaseCountEvent(long count)
        {
            Count = count;
        }
    }
}
