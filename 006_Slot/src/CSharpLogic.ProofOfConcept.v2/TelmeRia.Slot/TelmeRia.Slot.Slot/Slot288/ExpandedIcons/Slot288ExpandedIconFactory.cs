/*
 * Builds an expanded icon control for a positioned item and places it over the reels. The control
 * is created with the run's height, it stores the item's reel cell and size, and it is moved to
 * the matching pixel offset.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Icon;
using JetBrains.Annotations;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons;

[UsedImplicitly]
public class Slot288ExpandedIconFactory
{
	private readonly ISlotUiControlFactory _controlFactory;
	private readonly IReelEngine _reelEngine;

	public Slot288ExpandedIconFactory(ISlotUiControlFactory controlFactory, IReelEngine reelEngine)
	{
		_controlFactory = controlFactory;
		_reelEngine = reelEngine;
	}

	public async Task<ISlot288ExpandedIcon> CreateIconAsync(Slot280PositionedItemInfo info, CancellationToken token)
	{
		var expandedIcon = await _controlFactory.CreateAndInitializeAsync<Slot288ExpandedIcon>(
			token,
			info.Size.Height);
		// The pixel offset is the cell index times the symbol size: with a symbol size of 100 by
		// 80, position (2, 1) becomes (200, 80).
		var symbolSize = _reelEngine.ReelConfig.SymbolSize;
		var position = info.Position;
		expandedIcon.ReelsPosition = info.Position;
		expandedIcon.ReelsSize = info.Size;
		expandedIcon.TransformModel.Position = new Monosyne.Vector2D(
			symbolSize.X * position.X,
			symbolSize.Y * position.Y);
		return expandedIcon;
	}
}
