/*
 * Counts anticipated icons seen so far in a reel scan and reports whether anticipation applies.
 * The count must lie in the configured range and also exceed one. Begin resets it to zero, and
 * Increment and Add raise it.
 */
namespace TelmeRia.Slot.Slot.Slot333.Anticipation
{
    public class Slot333AnticipationCounter
    {
        private readonly Range _winIconAnticipationRange;
        public int Value { get; private set; }
        // suppress anticipation if there is only 1 scatter icon
        public bool IsAnticipationEnabled => _winIconAnticipationRange.Contains(Value) && Value > 1;

        public Slot333AnticipationCounter(Range winIconAnticipationRange)
        {
            _winIconAnticipationRange = winIconAnticipationRange;
        }

        public void Begin()
        {
            Value = 0;
        }

        public void Increment()
        {
            Value++;
        }

        public void Add(int value)
        {
            Value += value;
        }
    }
}
