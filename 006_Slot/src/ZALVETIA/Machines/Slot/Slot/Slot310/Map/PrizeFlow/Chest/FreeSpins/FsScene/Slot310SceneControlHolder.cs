/*
 * Holds the free-spins scene inside a container found in the slot scene by a path of ids. The
 * container is looked up lazily on the first put or remove, and the current scene is exposed
 * through Scene.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene
{
    public class Slot310SceneControlHolder
    {
        private readonly Lazy<ContainerNode> _stackedIconHolder;

        public Slot310SceneControlHolder(ISlotSceneProvider slotSceneProvider, params string[] slotHolderPath)
        {
            _stackedIconHolder = new Lazy<ContainerNode>(() =>
                GetNodeFromById(slotSceneProvider.SlotScene, slotHolderPath));
        }

        public ContainerNode Scene { get; private set; }

        /// <summary>
        /// Walks the ids in order, searching each one under the node found for the previous id; an
        /// empty path returns the slot scene itself.
        /// </summary>
        private ContainerNode GetNodeFromById(ContainerNode node, string[] slotHolderPath)
        {
            var currentNode = node;
            foreach (var id in slotHolderPath)
            {
                currentNode = currentNode.FindById<ContainerNode>(id);
            }

            return currentNode;
        }

        public void PutScene(ContainerNode node)
        {
            _stackedIconHolder.Value.AddChild(node); 
            Scene = node;
        }

        public void RemoveScene()
        {
            Scene = null;
            // Every child of the holder is removed, not only Scene, and each one has its resources
            // released and is disposed.
            _stackedIconHolder.Value.RemoveAllChildren(ComponentRemoveMode.ReleaseResourcesAndDispose);
        }
    }
}
