/*
 * Holds a sequence of reel numbers and hands them out one at a time: SetReelNumbers comes first,
 * then MoveNext before each GetCurrentReelNumber read.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot310.Map.HighLight
{
    public class Slot310HighLightController
    {
        private IEnumerable<int> _numbers;
        private IEnumerator<int> _enumerator;

        public void SetReelNumbers(IEnumerable<int> numbers)
        {
            _numbers = numbers;
            // One enumerator is taken per call, so a new call restarts from the first number; a
            // lazy query passed in is evaluated only as MoveNext advances it.
            _enumerator = _numbers.GetEnumerator();
        }

        public void MoveNext()
        {
            _enumerator.MoveNext();
        }

        public int GetCurrentReelNumber()
        {
            return _enumerator.Current;
        }
    }
}
