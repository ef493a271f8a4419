/*
 * Keeps the expanded icons that are currently shown, both as child nodes of the scene holder and
 * in a list for later lookup. The two are added together and cleared together.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Icon;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons;

[UsedImplicitly]
public class Slot288ExpandedIconHolder
{
	private readonly Slot288PositionedItemSceneHolder _visualHolder;
	private readonly List<ISlot288ExpandedIcon> _expandedIcons;

	public Slot288ExpandedIconHolder(Slot288PositionedItemSceneHolder visualHolder)
	{
		_visualHolder = visualHolder;
		_expandedIcons = new List<ISlot288ExpandedIcon>();
	}

	public void HoldIcon(ISlot288ExpandedIcon icon)
	{
		_visualHolder.AddItem(icon.Node);
		_expandedIcons.Add(icon);
	}

	public void ClearIcons()
	{
		// This removes every child of the holder node, not only the nodes added through HoldIcon.
		_visualHolder.RemoveAllItems();
		_expandedIcons.Clear();
	}

	/// <summary>
	/// Returns the live list, so later HoldIcon or ClearIcons calls change what a caller iterates
	/// over.
	/// </summary>
	public IEnumerable<ISlot288ExpandedIcon> GetIcons()
	{
		return _expandedIcons;
	}
}
