/*
 * Supplies the scene container with id "sticky_holder" that hosts flying items. The lookup is
 * deferred through Lazy until the first GetFlyHolder call, and that same node is returned on every
 * later call.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly
{
    public class Slot366FlyHolderProvider : ISlot366FlyHolderProvider
    {
        private readonly Lazy<ContainerNode> _flyHolder;

        public Slot366FlyHolderProvider(ISlotSceneProvider slotSceneProvider)
        {
            _flyHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("sticky_holder"));
        }

        public ContainerNode GetFlyHolder()
        {
            return _flyHolder.Value;
        }
    }
}
