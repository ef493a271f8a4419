/*
 * Wraps the scene container, found by name, that tooltips are added to and cleared from.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssetsTooltip
{
    public class DynamicAssetsInfoTooltipHolder
    {
        private readonly Lazy<ContainerNode> _tooltipHolderLazy;

        public DynamicAssetsInfoTooltipHolder(ISlotSceneProvider sceneProvider, string holderName)
        {
            // Lazy defers the lookup until the first Add or RemoveAll, so the holder can be built
            // before the slot scene is available.
            _tooltipHolderLazy = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(holderName));
        }

        public void Add(AbstractNode node)
        {
            _tooltipHolderLazy.Value.AddChild(node);
        }

        public void RemoveAll()
        {
            // Children are disposed, not just detached.
            _tooltipHolderLazy.Value.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }
    }
}
