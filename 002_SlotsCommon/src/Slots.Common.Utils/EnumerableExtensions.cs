using System;
using System.Collections.Generic;

namespace Slots.Common.Utils
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item, in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }
    }
}
