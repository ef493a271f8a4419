/*
 * Switches the free spins counter node between visual states by posting state machine events. The
 * node is found lazily by its configured name.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot273.FreeSpins
{
    public class Slot273FreeSpinsCounterSwitchController
    {
        private readonly Slot273FreeSpinsConfig _config;
        private readonly Lazy<AbstractNode> _freeSpinsCounter;

        public Slot273FreeSpinsCounterSwitchController(ISlotSceneProvider slotSceneProvider, 
            Slot273FreeSpinsConfig config)
        {
            _config = config;
            _freeSpinsCounter = new Lazy<AbstractNode>(() => slotSceneProvider.SlotScene.FindById<AbstractNode>(_config.CounterComponentName));
        }

        public void DisablePanel()
        {
            // Posting "default" resets the counter to its base state.
            _freeSpinsCounter.Value.PostStateMachineEvent("default");
        }

        public void SetPanelState(int stateId)
        {
            // stateId fills the {0} placeholder of CounterStateFormat; a format without one gives
            // the same state for every id.
            _freeSpinsCounter.Value.PostStateMachineEvent(string.Format(_config.CounterStateFormat, stateId));            
        }
    }
}
