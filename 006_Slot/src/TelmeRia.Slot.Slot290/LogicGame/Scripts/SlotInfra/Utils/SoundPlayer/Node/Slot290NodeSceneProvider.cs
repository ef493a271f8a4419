/*
 * Finds a scene node by id on the first GetNode call and caches it, so later calls skip the
 * search.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.Utils.Node
{
    public class Slot290NodeSceneProvider : ISlot290NodeSceneProvider, IDisposable
    {
        private readonly Lazy<AbstractNode> _topPanelNodeLazy;

        public Slot290NodeSceneProvider(ISlotSceneProvider sceneProvider, string nodeId)
        {
            // The lookup is deferred, so the scene needs to exist at the first GetNode call, not
            // at construction.
            _topPanelNodeLazy = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById(nodeId));
        }

        public AbstractNode GetNode()
        {
            return _topPanelNodeLazy.Value;
        }

        public void Dispose()
        {
            _topPanelNodeLazy.DisposeLazy();
        }
    }
}
