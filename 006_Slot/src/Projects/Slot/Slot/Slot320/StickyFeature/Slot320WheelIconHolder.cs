using System;
using Monosyne.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;
/// <summary>
/// Wraps the "win_icon_holder" scene container, which is looked up on first use and cached; nodes
/// are added to it and all of them are removed with detach.
/// </summary>
public class Slot320WheelIconHolder
{
    private readonly Lazy<ContainerNode> _holderLazy;

    public Slot320WheelIconHolder(ISlotSceneProvider slotSceneProvider)
    {
        _holderLazy = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("win_icon_holder"));
    }

    public void PutIcon(AbstractNode node)
    {
        _holderLazy.Value.AddChild(node);
    }

    public void DeleteAll()
    {
        _holderLazy.Value.RemoveAllChildren(ComponentRemoveMode.WithDetach);
    }
}
