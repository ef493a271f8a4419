/*
 * Line model whose reel bound lines are picked by icon index alone, ignoring the reel index. The
 * overloads taking expandedDrawId defer to the base DefaultLineModel lookup only when that id is
 * listed in ExpandedWilds; with a null list they always use the icon-indexed bound. Example: with
 * ExpandedWilds [9], expandedDrawId 9 returns the base result, and any other id returns
 * _drawableSymbolsBound[icon].
 */
using System.Collections.Generic;
using TelmeRia.Core.Lines;
using Monosyne.Polyline;

namespace TelmeRia.Slot.SlotCommon
{
	/// <summary>
	/// LineModel for games where icons have multiple batches of icons individually to each reel
	/// </summary>
	internal class LongIconsLineModel : DefaultLineModel
	{
		private List<int> ExpandedWilds;
		
		public LongIconsLineModel(PolylineSheet linesData, PolylineSheet symbolsBoundData,  PolylineSheet reelsBoundData, 
			float lineWidth, List<int> expandedWilds = null) : base(linesData, symbolsBoundData, reelsBoundData, lineWidth)
		{
			ExpandedWilds = expandedWilds;
		}

		public override ColoringLine GetReelBoundLine(int reelIndex, int icon)
		{
			return _drawableSymbolsBound[icon];
		}

		public override PolylinePoints GetReelBoundLineData(int reelIndex, int icon)
		{
			return _symbolsBoundData.Lines[icon];
		}

		public ColoringLine GetReelBoundLine(int reelIndex, int icon , int expandedDrawId)
		{
			return ExpandedWilds is not null && ExpandedWilds.Contains(expandedDrawId)
				? base.GetReelBoundLine(reelIndex, icon)
				: _drawableSymbolsBound[icon];
		}

		public PolylinePoints GetReelBoundLineData(int reelIndex, int icon, int expandedDrawId)
		{
			return ExpandedWilds is not null && ExpandedWilds.Contains(expandedDrawId) 
				? base.GetReelBoundLineData(reelIndex, icon)
				: _symbolsBoundData.Lines[icon];
		}
	}
}
