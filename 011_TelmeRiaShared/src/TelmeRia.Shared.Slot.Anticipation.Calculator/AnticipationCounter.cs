/*
 * Keeps a running count during one calculation and reports anticipation enabled while that count
 * lies in the given range. The count starts at zero, so the calculators here never call Begin;
 * Begin resets the count when a counter is reused.
 */
namespace TelmeRia.Shared.Slot.Anticipation.Calculator
{
    public class AnticipationCounter
    {
        private readonly Range _winIconAnticipationRange;

        public int Value { get; private set; }
        
        public bool IsAnticipationEnabled =>
            _winIconAnticipationRange.Contains(Value);

        public AnticipationCounter(Range winIconAnticipationRange)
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
