/*
 * Wraps one scene container node, found by id in the slot scene. Callers can add child nodes to
 * it, or detach them with or without disposing them.
 */
using System;
using Monosyne.Components;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public class Slot290PositionedItemSceneHolder
    {
        /// <summary>
        /// Lazy, so the FindById lookup waits until the first add or remove; by then the slot scene
        /// must already hold a node with this id.
        /// </summary>
        private readonly Lazy<ContainerNode> _stackedIconHolder;

        public Slot290PositionedItemSceneHolder(ISlotSceneProvider sceneProvider, string nodeId)
        {
            _stackedIconHolder = 
                new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(nodeId));
        }

        public void AddItem(AbstractNode node)
        {
            _stackedIconHolder.Value.AddChild(node);
        }

        public void RemoveAllItems()
        {
            _stackedIconHolder.Value.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        public void RemoveItem(AbstractNode node)
        {
            _stackedIconHolder.Value.RemoveChild(node, ComponentRemoveMode.Dispose);
        }
        
        /// <summary>
        /// Detaches the node without disposing it, so the caller keeps ownership and may reuse or
        /// dispose it.
        /// </summary>
        public void RemoveItemNoDispose(AbstractNode node)
        {
            _stackedIconHolder.Value.RemoveChild(node);
        }
    }
}
