using System;
using System.Collections.Generic;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.SlotCommon
{
	/// <summary>
	/// Default comparer which sorts icons by their positions in ascending order
	/// </summary>
	internal class DefaultIconsComparer : IComparer<IconsInfo>
	{
		/// <summary>
		/// List of icons which should be displayed upper on the screen.
		/// </summary>
		protected readonly IList<int> _upperDrawOrderIcons;
		
		public DefaultIconsComparer(IList<int> upperDrawOrderIcons)
		{
			_upperDrawOrderIcons = upperDrawOrderIcons;
		}

		public virtual int Compare(IconsInfo a, IconsInfo b)
		{
			bool aOverUpperIcons = _upperDrawOrderIcons.Contains(a.Id);
			bool bOverUpperIcons = _upperDrawOrderIcons.Contains(b.Id);
			
			if (aOverUpperIcons == bOverUpperIcons)
			{
				return CompareTo(a, b);
			}

			return aOverUpperIcons ? 1 : -1;
		}

		/// <summary>
		/// Compares icons by their positions in ascending order
		/// </summary>
		protected static int CompareTo(IconsInfo a, IconsInfo b)
		{
			int xResult = a.Position.X.CompareTo(b.Position.X);
			
			if (xResult != 0)
			{
				return xResult;
			}
			
			return a.Position.Y.CompareTo(b.Position.Y);
		}
	}

	internal class CustomizeableIconComparer : IComparer<IconsInfo>
	{
		private readonly Func<IconsInfo, bool> _specialCheckFunc;
		private readonly Func<ComparisonInfo, int> _bothSpecialFunc;
		
		public CustomizeableIconComparer(Func<IconsInfo, bool> specialCheckFunc, Func<ComparisonInfo, int> bothSpecialFunc)
		{
			_specialCheckFunc = specialCheckFunc;
			_bothSpecialFunc = bothSpecialFunc;
		}
		
		public int Compare(IconsInfo a, IconsInfo b)
		{
			var aSpecial = _specialCheckFunc.Invoke(a);
			var bSpecial = _specialCheckFunc.Invoke(b);
			
			// If both icons are special OR both are regular
			if (aSpecial == bSpecial)
			{
				return _bothSpecialFunc.Invoke(new ComparisonInfo(a, b, aSpecial, bSpecial));
			}
			
			// The one which has special property should be drawn upper
			return aSpecial == false ? -1 : 1;
		}

		public static int CompareIconsX(ComparisonInfo info) => info.A.Position.X.CompareTo(info.B.Position.X);

		public static int CompareIconsY(ComparisonInfo info) => info.A.Position.Y.CompareTo(info.B.Position.Y);

		public static int CompareSpecialIcons(ComparisonInfo info)
		{
			if (!info.ASpecial)
			{
				return 0;
			}

			var xResult = info.A.Position.X.CompareTo(info.B.Position.X);

			return xResult != 0 ? xResult : info.A.Position.Y.CompareTo(info.B.Position.Y);
		}
	}
	
	/// <summary>
	/// Comparer compares icons by their order. 
	/// The order must be defined as icons batches - [Icon1, Icon2],[Icon3,Icon4]
	/// </summary>
	internal class GroupedByBatchIconComparer : IComparer<IconsInfo>
	{
		private readonly int[] _groupArray = new int[20];

		public GroupedByBatchIconComparer(int[][] groups)
		{
			for (var i = 0; i < groups.Length; i++)
			{
				for (var j = 0; j < groups[i].Length; j++)
				{
					var key = groups[i][j];

					while (key >= _groupArray.Length)
					{
						System.Array.Resize(ref _groupArray, _groupArray.Length * 2);
					}
					
					_groupArray[key] = i + 1;
				}
			}
		}

		public int Compare(IconsInfo x, IconsInfo y)
		{
			if (x.Id >= _groupArray.Length || y.Id >= _groupArray.Length)
			{
				return 0;
			}

			return _groupArray[x.Id].CompareTo(_groupArray[y.Id]);
		}
	}
	
	/// <summary>
	/// Comparer allows using multiple comparers combined together
	/// First comparer gets compared icons first and it returns 0 - second comparer compares icons 
	/// </summary>
	internal class CompositeComparer<T> : IComparer<T>
	{
		private readonly IComparer<T> _firstComparer;
		private readonly IComparer<T> _secondComparer;

		public CompositeComparer(IComparer<T> firstComparer, IComparer<T> secondComparer)
		{
			_firstComparer = firstComparer;
			_secondComparer = secondComparer;
		}

		public int Compare(T x, T y)
		{
			var comparisonResult = _firstComparer.Compare(x, y);

			// If comparison gives zero result - the elements are the same, so we can use second comparer 
			return comparisonResult != 0 ? comparisonResult : _secondComparer.Compare(x, y);
		}
	}

	internal struct ComparisonInfo
	{
		public readonly IconsInfo A;
		public readonly IconsInfo B;
		public readonly bool ASpecial;
		public readonly bool BSpecial;

		public ComparisonInfo(IconsInfo a, IconsInfo b, bool aSpecial, bool bSpecial)
		{
			A = a;
			B = b;
			ASpecial = aSpecial;
			BSpecial = bSpecial;
		}
	}
}
