/*
 * Wraps the scene node that expanded icon nodes are attached to. The node is looked up by id in
 * the slot scene on first use.
 */
using System;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons;

[UsedImplicitly]
public class Slot288PositionedItemSceneHolder
{
	private readonly Lazy<ControlNode> _stackedIconHolder;

	public Slot288PositionedItemSceneHolder(ISlotSceneProvider sceneProvider, string nodeId)
	{
		// The lookup is deferred, so the slot scene only has to be loaded by the first AddItem or
		// RemoveAllItems.
		_stackedIconHolder = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(nodeId));
	}

	public void AddItem(AbstractNode node)
	{
		_stackedIconHolder.Value.AddChild(node);
	}

	public void RemoveAllItems()
	{
		_stackedIconHolder.Value.RemoveAllChildren();
	}
}
