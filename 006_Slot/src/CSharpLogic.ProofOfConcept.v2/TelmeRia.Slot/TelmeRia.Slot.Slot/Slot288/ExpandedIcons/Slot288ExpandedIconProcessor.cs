/*
 * Shows the expanded icons of a result. For each positioned item it creates the control, adds it
 * to the scene holder and plays its appear animation. Only then does it hide the reel icons
 * underneath. All items run concurrently, and a single sound event is played alongside them. The
 * lookup of the sound node is deferred until the first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.Frame;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons;

[UsedImplicitly]
public class Slot288ExpandedIconProcessor : ISlot280PositionedItemProcessor
{
	private readonly Slot288IconsAppearingController _iconsAppearingController;
	private readonly Slot288ExpandedIconFactory _expandedIconFactory;
	private readonly Slot288ExpandedIconHolder _expandedIconHolder;
	private Lazy<ControlNode> _soundIcon;

	public Slot288ExpandedIconProcessor(
		Slot288IconsAppearingController iconsAppearingController,
		Slot288ExpandedIconFactory expandedIconFactory,
		Slot288ExpandedIconHolder expandedIconHolder,
		ISlotSceneProvider sceneProvider)
	{
		_iconsAppearingController = iconsAppearingController;
		_expandedIconFactory = expandedIconFactory;
		_expandedIconHolder = expandedIconHolder;
		_soundIcon = new Lazy<ControlNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("icon_13_nudge"));
	}

	public Task ProcessItemsAsync(IEnumerable<Slot280PositionedItemInfo> icons, CancellationToken token)
	{
		var performIcons = icons.Select(i => ProcessIconAsync(i, token));
		// The lazy Select starts every icon only when Task.WhenAll enumerates it. The sound is
		// posted even for an empty item list, and the returned task waits for both the sound and
		// the icons.
		return Task.WhenAll(Task.WhenAll(performIcons), _soundIcon.Value.PostStateMachineEventAsync("play"));
	}

	private async Task ProcessIconAsync(Slot280PositionedItemInfo iconInfo, CancellationToken token)
	{
		var stackedIcon = await _expandedIconFactory.CreateIconAsync(iconInfo, token);
		_expandedIconHolder.HoldIcon(stackedIcon);
		// The reel icons stay visible until the appear animation ends, so the expanded icon covers
		// them before they are hidden.
		await stackedIcon.AppearAsync(token);
		_iconsAppearingController.HideIconsUnderExpanded(stackedIcon);
	}
}
