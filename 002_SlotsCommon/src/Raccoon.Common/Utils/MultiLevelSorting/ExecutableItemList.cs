/*
 * Runs per-item actions over a tree of sorted items, keyed by item value. ExecutableItemList keeps
 * one ExecutableItem per value, holding a condition on the item, a condition on its surviving
 * children and an action. ExecuteActions walks the tree depth first. A failed source condition
 * prunes the item with its whole subtree, and children are processed before their parent. So a
 * parent's filtered condition sees only the children that passed, and children's actions run
 * before the parent's.
 */
using System;
using System.Collections.Generic;
using Slots.Common.Infra;

namespace Slots.Common.Utils.MultiLevelSortingOrder
{
    /// <summary>
    /// A missing delegate counts as a failing condition or a no-op action, so the all-null
    /// placeholder built by ExecutableItemList never passes.
    /// </summary>
    public class ExecutableItem<T>
    {
        private readonly Func<SortedItem<T>, bool> _conditionSource;
        private readonly Func<IReadOnlyList<SortedItem<T>>, bool> _conditionFiltered;
        private readonly Action<SortedItem<T>> _action;

        internal ExecutableItem(Func<SortedItem<T>, bool> conditionSource, Func<IReadOnlyList<SortedItem<T>>, bool> conditionFiltered, Action<SortedItem<T>> action)
        {
            _conditionSource = conditionSource;
            _conditionFiltered = conditionFiltered;
            _action = action;
        }

        internal bool VerifySource(SortedItem<T> sourceItem)
        {
            return _conditionSource?.Invoke(sourceItem) ?? false;
        }

        internal bool VerifyFiltered(IReadOnlyList<SortedItem<T>> filteredSubItems)
        {
            return _conditionFiltered?.Invoke(filteredSubItems) ?? false;
        }

        internal void Execute(SortedItem<T> sourceItem, IReadOnlyList<SortedItem<T>> filteredSubItems)
        {
            // ProcessSubItems has already checked both conditions, so each condition delegate runs
            // twice for an item whose action fires.
            if (VerifySource(sourceItem) && VerifyFiltered(filteredSubItems))
            {
                _action?.Invoke(sourceItem);
            }
        }

        public override string ToString()
        {
            // Shows which delegates are set, e.g. "Source+ Filtered- Action+".
            return "Source" + GetIndicator(_conditionSource) + " Filtered" + GetIndicator(_conditionFiltered) + " Action" + GetIndicator(_action);
        }

        private string GetIndicator(object target)
        {
            return target != null ? "+" : "-";
        }
    }

    public class ExecutableItemList<T>
    {
        private readonly IReadOnlyList<SortedItem<T>> _sortedItems;
        private readonly KeyValueCollection<T, ExecutableItem<T>> _executableItems;

        internal ExecutableItemList(IReadOnlyList<SortedItem<T>> sortedItems)
        {
            _sortedItems = sortedItems;
            _executableItems = new KeyValueCollection<T, ExecutableItem<T>>();
            // Only the direct items of the given list get a placeholder here; nested sub-items
            // have an entry only if AddExecutableItem sets one.
            foreach (var sortedItem in sortedItems)
            {
                _executableItems.Add(sortedItem.ItemValue, new ExecutableItem<T>(null, null, null));
            }
        }

        internal void AddExecutableItem(T itemValue, ExecutableItem<T> executableItem)
        {
            _executableItems[itemValue] = executableItem;
        }

        public void ExecuteActions()
        {
            ProcessSubItems(_sortedItems, true);
        }

        private IReadOnlyList<SortedItem<T>> ProcessSubItems(IReadOnlyList<SortedItem<T>> sortedItems, bool executeAction)
        {
            if (sortedItems.Count == 0)
            {
                // Leaves get a fresh empty list, so a filtered condition never receives null.
                return new SortedItem<T>[0];
            }

            var executed = new List<SortedItem<T>>();
            foreach (var sortedItem in sortedItems)
            {
                if (_executableItems[sortedItem.ItemValue].VerifySource(sortedItem))
                {
                    // If child C1 passes and C2 fails its source condition, the parent's filtered
                    // condition below sees just [C1].
                    var executedSubItems = ProcessSubItems(sortedItem.SubItems, executeAction);

                    if (_executableItems[sortedItem.ItemValue].VerifyFiltered(executedSubItems))
                    {
                        // This copy holds only the passing children and is what the level above
                        // hands to its filtered condition.
                        executed.Add(new SortedItem<T>(sortedItem.ItemValue, executedSubItems));

                        if (executeAction)
                        {
                            // The action receives the original item with all its sub-items, not
                            // the pruned copy.
                            _executableItems[sortedItem.ItemValue].Execute(sortedItem, executedSubItems);
                        }
                    }
                }
            }
            return executed.ToArray();
        }
    }
}
