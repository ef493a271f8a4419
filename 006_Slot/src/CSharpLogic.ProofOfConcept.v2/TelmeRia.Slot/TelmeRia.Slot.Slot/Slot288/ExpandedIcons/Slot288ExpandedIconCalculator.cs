/*
 * Finds vertical runs of identical expandable icons in a spin's view reels and reports each run
 * once as a positioned item. The run's top cell is its Point(reel, line), and its Size is one reel
 * wide and as tall as the run. A cell can only start a run if the cell above it holds a different
 * icon.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Frame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons;

/// <summary>
/// The constructor's list holds the icon ids that may expand, and every lookup checks membership in
/// it.
/// </summary>
public class Slot288ExpandedIconCalculator : ISlot280PositionedItemCalculator
{
	private readonly IList<int> _expandableIcons;

	public Slot288ExpandedIconCalculator(IList<int> expandableIcons)
	{
		_expandableIcons = expandableIcons;
	}

	public bool ContainsExpandedIcons(SpinResponse response)
	{
		return GetPositionedItemsInfo(response).Any();
	}

	public IEnumerable<Slot280PositionedItemInfo> GetPositionedItemsInfo(SpinResponse response)
	{
		var viewReels = response.ViewReels;
		// The last line of a reel is never a starting cell, since a run needs at least two cells.
		// Results are produced lazily, so ContainsExpandedIcons stops at the first one found.
		for (var reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
			for (var lineIndex = 0; lineIndex < viewReels[reelIndex].Count - 1; lineIndex++)
				if (TryGetExpandable(viewReels, reelIndex, lineIndex, out var info))
					if (info is not null)
						yield return info;
	}

	private bool IsExpandable(int iconId)
	{
		return _expandableIcons.Contains(iconId);
	}

	private bool TryGetExpandable(List<List<int>> viewReels, int reel, int line,
		out Slot280PositionedItemInfo info)
	{
		info = null;
		var iconId = viewReels[reel][line];
		var expandable = IsExpandable(iconId);
		if (expandable && !AlreadyExpanded(viewReels, reel, line, iconId))
		{
			var expandedBy = 1;
			for (var i = line + 1; i < viewReels[reel].Count; i++)
			{
				if (iconId != viewReels[reel][i])
					break;
				expandedBy++;
			}

			// A lone expandable icon has expandedBy 1, so it produces no item.
			if (expandedBy > 1)
				info = new Slot280PositionedItemInfo
				{
					ItemId = iconId,
					Position = new Point(reel, line),
					Size = new Size(1, expandedBy)
				};
		}

		return expandable;
	}

	private bool AlreadyExpanded(List<List<int>> viewReels, int reel, int line, int iconId)
	{
		if (line <= 0)
			return false;
		return viewReels[reel][--line] == iconId;
	}
}
