/*
 * Pairs a value with its path of level indexes, the form GetSortedItems arranges into a tree;
 * ToString prints e.g. "[1,2] - Value".
 */
using System.Collections.Generic;

namespace Slots.Common.Utils.MultiLevelSortingOrder
{
    public class IndexedItem<T> : IIndexedItem<T>
    {
        public IReadOnlyList<int> LevelIndexes { get; }

        public T ItemValue { get; }

        public IndexedItem(IReadOnlyList<int> levelIndexes, T itemValue)
        {
            LevelIndexes = levelIndexes;
            ItemValue = itemValue;
        }

        public override string ToString()
        {
            return $"[{string.Join(",", LevelIndexes)}] - {ItemValue}";
        }
    }
}
