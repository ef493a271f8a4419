using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeRia
{
    /// <summary>The whole numbers from <see cref="Min"/> to <see cref="Max"/>, both included (a limit of a config, a run of icon ids).</summary>
    /// <remarks>Read from a config as the object it is (Min, Max), not as a list of its numbers.</remarks>
    [JsonObject]
    public class Range : IEnumerable<int>
    {
        public int Min { get; set; }
        public int Max { get; set; }

        public Range()
        {
        }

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

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
