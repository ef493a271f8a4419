using System;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>Runs the action on each item with its index, in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            var index = 0;
            foreach (var item in source)
                action(item, index++);
        }

        /// <summary>The items converted, as a list.</summary>
        public static List<TResult> ToConvertedList<T, TResult>(this IEnumerable<T> source, Func<T, TResult> converter)
        {
            return source.Select(converter).ToList();
        }

        /// <summary>The first item that matches, or the default when there is none or no source at all.</summary>
        public static T SafeGetFirstOrDefault<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source == null ? default(T) : source.FirstOrDefault(predicate);
        }

        /// <summary>The items in groups of the given size, in order (the last group may be smaller).</summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size)
        {
            var batch = new List<T>(size);
            foreach (var item in source)
            {
                batch.Add(item);
                if (batch.Count == size)
                {
                    yield return batch;
                    batch = new List<T>(size);
                }
            }

            if (batch.Count > 0)
                yield return batch;
        }

        /// <summary>Whether the two sequences have an item in common.</summary>
        public static bool HasIntersection<T>(this IEnumerable<T> source, IEnumerable<T> other)
        {
            return source.Intersect(other).Any();
        }

        /// <summary>The index of the first item that matches, or -1.</summary>
        public static int FirstIndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>The index of the last item that matches, or -1.</summary>
        public static int LastIndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            var lastIndex = -1;
            var index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                    lastIndex = index;
                index++;
            }

            return lastIndex;
        }

        /// <summary>The indexes of all the items that match, in order.</summary>
        public static List<int> FindAllIndexesOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.Select((item, index) => new { item, index })
                .Where(x => predicate(x.item))
                .Select(x => x.index)
                .ToList();
        }

        /// <summary>The node, then the node that next gives for it, and so on until next gives null.</summary>
        public static IEnumerable<T> CreateFromNode<T>(this T node, Func<T, T> next) where T : class
        {
            for (var current = node; current != null; current = next(current))
                yield return current;
        }
    }
}
