/*
 * Fluent builders that attach conditions and actions to items of a sorted tree. Overloads on the
 * raw list wrap it in a new ExecutableItemList and delegate to the overload on that list. Chaining
 * such as items.Condition(a).Action(b, act) therefore keeps adding to one list. Each call
 * registers an ExecutableItem under the given item value: Condition gives it a null action, Action
 * the supplied delegate.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.Utils.MultiLevelSortingOrder
{
	public static class ProcessItemsExtension
	{
		/// <summary>
		/// Starts a new ExecutableItemList on each call, so calling it twice on the same items
		/// gives two separate lists.
		/// </summary>
		public static ExecutableItemList<T> Condition<T>
		(
			this IReadOnlyList<SortedItem<T>> sortedItems,
			T itemValue,
			Func<SortedItem<T>, bool> conditionSource = null,
			Func<IReadOnlyList<SortedItem<T>>, bool> conditionFiltered = null
		)
		{
			ExecutableItemList<T> executableItemList = new ExecutableItemList<T>(sortedItems);
			executableItemList.Condition(itemValue, conditionSource, conditionFiltered);

			return executableItemList;
		}

		public static ExecutableItemList<T> Condition<T>
		(
			this ExecutableItemList<T> executableItemList,
			T itemValue,
			Func<SortedItem<T>, bool> conditionSource = null,
			Func<IReadOnlyList<SortedItem<T>>, bool> conditionFiltered = null
		)
		{
			ValidateConditions(ref conditionSource, ref conditionFiltered);
			// Condition entries carry no action, only the two predicates.
			ExecutableItem<T> executableItem = new ExecutableItem<T>(conditionSource, conditionFiltered, null);
			executableItemList.AddExecutableItem(itemValue, executableItem);

			return executableItemList;
		}

		/// <summary>
		/// Like the list-starting Condition, this creates a fresh ExecutableItemList each time it
		/// is called.
		/// </summary>
		public static ExecutableItemList<T> Action<T>
		(
			this IReadOnlyList<SortedItem<T>> sortedItems,
			T itemValue,
			Action<SortedItem<T>> action,
			Func<SortedItem<T>, bool> conditionSource = null,
			Func<IReadOnlyList<SortedItem<T>>, bool> conditionFiltered = null
		)
		{
			ExecutableItemList<T> executableItemList = new ExecutableItemList<T>(sortedItems);
			executableItemList.Action(itemValue, action, conditionSource, conditionFiltered);

			return executableItemList;
		}


		/// <summary>
		/// Predicates are normalized before construction, so ExecutableItem never receives a null
		/// condition.
		/// </summary>
		public static ExecutableItemList<T> Action<T>
		(
			this ExecutableItemList<T> executableItemList,
			T itemValue,
			Action<SortedItem<T>> action,
			Func<SortedItem<T>, bool> conditionSource = null,
			Func<IReadOnlyList<SortedItem<T>>, bool> conditionFiltered = null
		)
		{
			ValidateConditions(ref conditionSource, ref conditionFiltered);
			ExecutableItem<T> executableItem = new ExecutableItem<T>(conditionSource, conditionFiltered, action);
			executableItemList.AddExecutableItem(itemValue, executableItem);

			return executableItemList;
		}

		/// <summary>
		/// Missing predicates become always-true lambdas. They are passed by ref so the caller's
		/// parameters are replaced in place.
		/// </summary>
		private static void ValidateConditions<T>(ref Func<SortedItem<T>, bool> conditionSource,
			ref Func<IReadOnlyList<SortedItem<T>>, bool> conditionFiltered)
		{
			if (conditionSource == null)
			{
				conditionSource = sourceItem => true;
			}

			if (conditionFiltered == null)
			{
				conditionFiltered = filteredSubItems => true;
			}
		}
	}
}
