/*
 * Marks an enum field with its path in the multi-level order, read by
 * GetLevelIndexesFromValueType. A null or empty list throws when reflection constructs the
 * attribute.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.Utils.MultiLevelSortingOrder
{
    [AttributeUsage(AttributeTargets.Field)]
    public class MultiLevelIndexesAttribute : Attribute
    {
        public IReadOnlyList<int> LevelIndexes { get; }

        public MultiLevelIndexesAttribute(params int[] levelIndexes)
        {
            if (levelIndexes == null || levelIndexes.Length == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(levelIndexes), levelIndexes, "Should be more than zero");
            }
            LevelIndexes = levelIndexes;
        }
    }
}
