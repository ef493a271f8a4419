namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.LockItLink;

using Monosyne.Components;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components.LockItLink.Rect;
using global::Slots.Common.Machines.Resources;

internal class Slot280RectBoundleResourceManager(
    ISlotUiControlFactory uiControlFactory) : RectBoundleResourceManager(uiControlFactory)
{
    public override void Release(IRectLockItLinkBoundle boundle)
    {
        // Базовая реализация повторно создает декоратор на Root, который отсоединяется от родителя. К данной ноде невозможно будет присоединить декоратор при новой анимации
        if (boundle.BoundleRoot.Parent is ContainerNode parent)
        {
            parent.RemoveChild(boundle.BoundleRoot, ComponentRemoveMode.Keep);
        }
    }
}
