/*
 * Turns enum values tagged with MultiLevelIndexes into a sorted tree. GetIndexedItems reads each
 * value's index path through reflection and drops values without one. GetSortedItems then groups
 * the paths level by level into SortedItem nodes, ordered by index at each level. Element types
 * that are not value types are rejected with NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Slots.Common.Utils.MultiLevelSortingOrder
{
    public static class MultiLevelSortingExtension
    {
        public static IEnumerable<IIndexedItem<T>> GetIndexedItems<T>(this IEnumerable<T> inputItems)
        {
            Func<Enum, IReadOnlyList<int>> itemIndexExtractor;
            var typeInfo = typeof(T).GetTypeInfo();
            if (typeInfo.IsValueType)
            {
                itemIndexExtractor = GetLevelIndexesFromValueType;
            }
            else
            {
                throw new NotImplementedException($"Unhandled items type of {nameof(MultiLevelIndexesAttribute)}: {typeInfo}");
            }

            // The query is deferred: the type check above throws at call time, but the reflection
            // lookups run each time the result is enumerated.
            return inputItems
                .Select(item => new IndexedItem<T>(itemIndexExtractor.Invoke(item as Enum), item))
                .Where(indexes => indexes.LevelIndexes.Count > 0);
        }

        public static IReadOnlyList<int> GetLevelIndexesFromValueType(this Enum item)
        {
            return ((MultiLevelIndexesAttribute[]) item
                .GetType()
                .GetTypeInfo()
                .GetDeclaredField(item.ToString())
                .GetCustomAttributes(typeof(MultiLevelIndexesAttribute), false))
                .ExtractMultiLevel();
        }

        private static IReadOnlyList<int> ExtractMultiLevel(this IEnumerable<MultiLevelIndexesAttribute> levelAttributes)
        {
            if (levelAttributes == null)
            {
                return new int[0];
            }

            // Only the first attribute is used; null or no attribute gives an empty path, which
            // GetIndexedItems filters out.
            var attributes = levelAttributes.ToArray();
            if (attributes.Length == 0)
            {
                return new int[0];
            }
            return attributes[0].LevelIndexes;
        }

        public static IReadOnlyList<SortedItem<T>> GetSortedItems<T>(this IEnumerable<IIndexedItem<T>> indexedItems)
        {
            return GetSortedSubItems(0, indexedItems);
        }

        /// <summary>
        /// Example: A[1], B[1,1], C[1,2], D[2,3] gives A with children B and C, then D. At level 0
        /// the group for 1 holds A, B and C, so A, whose path ends here, becomes the value and B
        /// and C recurse; the group for 2 holds only D.
        /// </summary>
        private static IReadOnlyList<SortedItem<T>> GetSortedSubItems<T>(int level, IEnumerable<IIndexedItem<T>> items)
        {
            var result = new List<SortedItem<T>>();
            var sortedBySubLevelItems = items.Where(item => item.LevelIndexes.Count > level).OrderBy(item => item.LevelIndexes[level]);

            // GroupBy yields groups in the order their keys first appear, so groups follow the
            // ascending order from OrderBy.
            foreach (var itemPreview in sortedBySubLevelItems.GroupBy(item => item.LevelIndexes[level]))
            {
                T itemValue;
                IReadOnlyList<SortedItem<T>> sortedSubItems;
                // A lone item becomes a leaf with its own value even if its path goes deeper, so
                // D[2,3] sits at level 0 with no level-1 node.
                if (itemPreview.Count() > 1)
                {
                    var arrayOfValue = itemPreview.Where(groupItem => groupItem.LevelIndexes.Count == level + 1).ToArray();
                    if (arrayOfValue.Length == 0)
                    {
                        // No item's path ends at this level, so the node carries a default value
                        // and exists only to hold its deeper items.
                        itemValue = default;
                    }
                    else
                    {
                        // Reached when two items share the same full path, e.g. two values both
                        // tagged [3].
                        if (arrayOfValue.Length > 1)
                        {
                            throw new ArgumentException($"Only one {nameof(MultiLevelIndexesAttribute)} can be specified with the same level! - type_name={typeof(T).FullName}, index_level={level}, index_values=[{string.Join(",", arrayOfValue[0].LevelIndexes)}].");
                        }
                        itemValue = arrayOfValue[0].ItemValue;
                    }

                    var nextLevelItems = itemPreview.Where(groupItem => groupItem.LevelIndexes.Count > level + 1).ToArray();
                    sortedSubItems = GetSortedSubItems(level + 1, nextLevelItems);
                }
                else
                {
                    itemValue = itemPreview.First().ItemValue;
                    sortedSubItems = new SortedItem<T>[0];
                }

                var resultItem = new SortedItem<T>(itemValue, sortedSubItems);
                result.Add(resultItem);
            }
            return result.ToArray();
        }
    }
}
