/*
 * Item carrying a value plus per-level sort indexes; T is covariant.
 */
namespace Slots.Common.Utils.MultiLevelSortingOrder
{
    using System.Collections.Generic;

    public interface IIndexedItem<out T>
    {
        IReadOnlyList<int> LevelIndexes { get; }

        T ItemValue { get; }
    }
}
