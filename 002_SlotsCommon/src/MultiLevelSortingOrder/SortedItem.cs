/*
 * Immutable tree node that pairs a value with its child nodes.
 */
using System.Collections.Generic;

namespace Slots.Common.Utils.MultiLevelSortingOrder
{
	public class SortedItem<T>
	{
		public T ItemValue { get; }
		public IReadOnlyList<SortedItem<T>> SubItems { get; }

		public SortedItem(T itemValue, IReadOnlyList<SortedItem<T>> subItems)
		{
			ItemValue = itemValue;
			SubItems = subItems;
		}

		/// <summary>
		/// Prints the child count and then the value, for example "[3] 5". SubItems must not be
		/// null here.
		/// </summary>
		public override string ToString() => $"[{SubItems.Count}] {ItemValue}";
	}
}
