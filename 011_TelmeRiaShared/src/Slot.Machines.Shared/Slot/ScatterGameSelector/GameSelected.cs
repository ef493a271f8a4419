/*
 * Records which scatter option was picked from a list, along with its feature type and total win.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.ScatterGameSelector
{
	public class GameSelected
	{
		public List<ScatterInfo> ScatterInfos { get; }
		/// <summary>
		/// Reads the list at SelectedIndex, so the index must be within the list.
		/// </summary>
		public ScatterInfo SelectedInfo => ScatterInfos[SelectedIndex];
		public readonly int SelectedIndex;
		public FeaturedType Type;
		public long TotalWin;

		public GameSelected(List<ScatterInfo> scatterInfos, int selectedIndex)
		{
			SelectedIndex = selectedIndex;
			ScatterInfos = scatterInfos;
		}
	}

	/// <summary>
	/// Has an empty list and index -1, so SelectedInfo throws. Callers should check for Type None
	/// instead.
	/// </summary>
	public class EmptyGameSelected : GameSelected
	{
		public EmptyGameSelected() : base(new List<ScatterInfo>(), -1)
		{
			Type = FeaturedType.None;
		}
	}
}
