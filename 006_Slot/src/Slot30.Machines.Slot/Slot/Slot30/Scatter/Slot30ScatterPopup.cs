/*
 * A popup whose buttons are named item_0, item_1 and so on. A click disables every button and
 * passes the clicked index to ItemSelected, which allows one pick per popup.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot30.Scatter;

[SlotResource("slot_addition/scatter.object")]
public class Slot30ScatterPopup : PopupV3Layout<Unit>
{
	private IList<AbstractButtonNode> _items;

	public Action<int> ItemSelected;

	public Slot30ScatterPopup(ContainerNode node)
		: base(node)
	{
	}

	protected override void OnInitialize()
	{
		_items = _sceneObject.GetAllChildByPattern<AbstractButtonNode>("item_{0}");
		for (int i = 0; i < _items.Count; i++)
		{
			// Copied on each pass so every handler keeps its own index rather than the loop
			// variable's final value.
			int itemIndex = i;
			_items[i].Clicked += delegate
			{
				OnItemSelected(itemIndex);
			};
		}
		foreach (AbstractNode child in Children)
		{
			child.Initialize();
		}
	}

	private void OnItemSelected(int index)
	{
		foreach (AbstractButtonNode item in _items)
		{
			item.Disabled = true;
		}
		ItemSelected?.Invoke(index);
	}
}
