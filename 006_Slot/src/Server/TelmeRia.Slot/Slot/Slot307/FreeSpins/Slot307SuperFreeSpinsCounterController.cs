/*
 * Switches the free spins counter in the slot scene into its super free spins look. The fs_count
 * node is found lazily, and the indicator is found inside it. SetSuperFreeSpinsState posts
 * "static_sfs" to the counter, then "win_{mode}" to the indicator.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307SuperFreeSpinsCounterController
    {
        private readonly Lazy<AbstractNode> _freeSpinsCounter;
        private readonly Lazy<AbstractNode> _superFreeSpinsIndicator;
        
        public Slot307SuperFreeSpinsCounterController(ISlotSceneProvider slotSceneProvider)
        {
            _freeSpinsCounter = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>("fs_count"));
            // Resolving the indicator forces the counter lookup first, because the indicator is
            // searched for under that node.
            _superFreeSpinsIndicator = new Lazy<AbstractNode>(() => _freeSpinsCounter.Value.FindById<AbstractNode>("indicator"));
        }

        public void SetSuperFreeSpinsState(Int32 mode)
        {
            _freeSpinsCounter.Value.PostStateMachineEvent("static_sfs");
            _superFreeSpinsIndicator.Value.PostStateMachineEvent($"win_{mode}");
        }
    }
}
