/*
 * Hides and restores the stopped reel entities lying under expanded icons by setting their Visible
 * component. Each icon whose cells were hidden is remembered, so one call to
 * ShowIconsUnderExpanded can make all of them visible again and forget them.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Icon;
using JetBrains.Annotations;
using Monosyne.Entities;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons;

[UsedImplicitly]
public class Slot288IconsAppearingController
{
	private readonly List<ISlot288ExpandedIcon> _expandedIcons;
	private readonly IReelEngine _reelEngine;
	/// <summary>
	/// The component index is looked up again on every access.
	/// </summary>
	private Index VisibleIndex => _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Visible);

	public Slot288IconsAppearingController(IReelEngine reelEngine)
	{
		_reelEngine = reelEngine;
		_expandedIcons = new List<ISlot288ExpandedIcon>();
	}

	public void HideIconsUnderExpanded(ISlot288ExpandedIcon icon)
	{
		ChangeIconAppearance(icon, false);
		_expandedIcons.Add(icon);
	}

	public void ShowIconsUnderExpanded()
	{
		ChangeIconsAppearance(true);
		_expandedIcons.Clear();
	}

	private void ChangeIconsAppearance(bool visible)
	{
		foreach (var expandedIcon in _expandedIcons)
		{
			ChangeIconAppearance(expandedIcon, visible);
		}
	}

	private void ChangeIconAppearance(ISlot288ExpandedIcon icon, bool visible)
	{
		for (var line = icon.ReelsPosition.Y; line < icon.ReelsPosition.Y + icon.ReelsSize.Height; line++)
		{
			ChangeIconEntityAppearance(icon.ReelsPosition.X, line, visible);
		}
	}

	private void ChangeIconEntityAppearance(int reel, int line, bool visible)
	{
		// A cell without a force-stopped entity is skipped.
		_reelEngine.GetForceStopedEntity(reel, line)?.Set(VisibleIndex, visible);
	}
}
