/*
 * Wraps the scene container with id "sticky_holder" into which the sticky icon controls are
 * placed. The container is looked up on first use and cached, so the slot scene must exist by
 * then, and each removal detaches the node.
 */
using System;
using Monosyne;
using Monosyne.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

public class Slot320StickySceneHolder
{
    private const string StickyHolderId = "sticky_holder";
    private readonly Lazy<ContainerNode> _stickyIconsHolder;

    public Slot320StickySceneHolder(ISlotSceneProvider sceneProvider)
    {
        _stickyIconsHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(StickyHolderId));
    }

    public void AddItem(AbstractNode node)
    {
        _stickyIconsHolder.Value.AddChild(node);
    }

    public void RemoveAllItems()
    {
        _stickyIconsHolder.Value.RemoveAllChildren(ComponentRemoveMode.WithDetach);
    }

    public void RemoveItem(AbstractNode node)
    {
        _stickyIconsHolder.Value.RemoveChild(node, ComponentRemoveMode.WithDetach);
    }
}
