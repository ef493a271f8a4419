/*
 * Gives access to the bonus game holder node in the slot scene, so children can be added, removed
 * or cleared through a single cached node.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot384.Configs;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Providers
{
    public class Slot384HolderProvider
    {
        /// <summary>
        /// Lazy defers the scene search by the configured node id until first use. Every later call
        /// then reuses the same node without searching again.
        /// </summary>
        private readonly System.Lazy<ControlNode> _bonusHolder;

        public Slot384HolderProvider(ISlotSceneProvider slotSceneProvider, Slot384MainConfig config)
        {
            _bonusHolder = new System.Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(config.PickBonusConfig.BonusGameHolderNodeId));
        }

        public void AddChild(ControlNode child)
        {
            _bonusHolder.Value.AddChild(child);
        }

        public ControlNode GetBonusHolder()
        {
            return _bonusHolder.Value;
        }

        public void ClearHolder(ComponentRemoveMode mode)
        {
            _bonusHolder.Value.RemoveAllChildren(mode);
        }

        public void RemoveChild(ControlNode child, ComponentRemoveMode mode)
        {
            _bonusHolder.Value.RemoveChild(child, mode);
        }
    }
}
