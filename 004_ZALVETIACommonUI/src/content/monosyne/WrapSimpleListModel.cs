/*
 * Presents a flat list as a table by cutting it into rows with a fixed column count. It then
 * serves single cells, removes whole rows, and enumerates the remaining items back in their
 * original order.
 */
using Monosyne.MVC;
using Index = Monosyne.MVC.Index;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ZALVETIA.Common.UserInterface.Popups
{
	public class WrapSimpleListModel<T> : AbstractTableModel, IEnumerable<T> 
	{
		private readonly int _columns;
		private readonly List<IEnumerable<T>> _dataList;
	
		public override int RowsCount
		{
			get { return _dataList.Count; }
		}
	
		public override int ColumnsCount
		{
			get { return _columns; }
		}
	
		public WrapSimpleListModel(IList<T> dataList, int columns)
		{
			_columns = columns;
			// For example, 7 items with 3 columns give rows [a,b,c], [d,e,f] and [g], so RowsCount
			// is 3. An empty list gives no rows.
			_dataList = SplitEnumerable(dataList, columns).ToList();
		}
	
		public override object Data(Index index)
		{
			var internalList = _dataList[index.Row].ToList();
			// A cell past the end of a short last row returns null, such as row 2, column 1 in the
			// example above. The row is copied into a new list on every call.
			return internalList.Count <= index.Column ? null : internalList[index.Column];
		}
	
		protected override bool DoRemoveRows(int startRow, int count)
		{
			if (count == 0 || startRow < 0 || startRow + count > RowsCount)
			{
				return false;
			}
			_dataList.RemoveRange(startRow, count);
			
			return true;
		}
	
		public new void Invalidate(Index index)
		{
			// Raises a change for a single cell by passing the same index as both start and end.
			base.OnDataChanged(index, index);
		}

		public static IEnumerable<IEnumerable<T>> SplitEnumerable<T>(IEnumerable<T> enumerable, int groupSize)
		{
			var resultList = new List<T>(groupSize);
			foreach (T value in enumerable)
			{
				resultList.Add(value);
				if (resultList.Count == groupSize)
				{
					yield return resultList;
					resultList = new List<T>(groupSize);
				}
			}
			if (resultList.Count != 0)
			{
				yield return resultList;
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _dataList.SelectMany(enumerable => enumerable).GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
