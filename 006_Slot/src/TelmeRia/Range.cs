using System.Collections;
using System.Collections.Generic;

namespace TelmeRia
{
    /// <summary>
    /// A range of whole numbers, both ends included (icon ids, reel indexes, icon counts).
    /// </summary>
    public class Range : IEnumerable<int>
    {
        public int Min { get; }

        public int Max { get; }

        public Range(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public bool Contains(int value)
        {
            return value >= Min && value <= Max;
        }

        public IEnumerator<int> GetEnumerator()
        {
            for (var value = Min; value <= Max; value++)
            {
                yield return value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
