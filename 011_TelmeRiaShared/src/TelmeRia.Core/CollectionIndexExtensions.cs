using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Core
{
    public static class CollectionIndexExtensions
    {
        /// <summary>The items at those indexes, in the order of the indexes (the engines of a slot mode, by their indexes).</summary>
        public static IEnumerable<T> GetItemsByIndex<T>(this IReadOnlyList<T> items, IEnumerable<int> indexes)
        {
            return indexes.Select(index => items[index]);
        }
    }
}
