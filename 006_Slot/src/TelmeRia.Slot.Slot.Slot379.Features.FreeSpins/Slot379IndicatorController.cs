/*
 * Switches the free spins meter text node between its "one" and "many" states by posting state
 * machine events.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins
{
    public class Slot379IndicatorController
    {
        private readonly Lazy<ControlNode> _fsMeterNodeLazy;
        private const string FreeSpinsMeterText = "fs_text";
        private const string SingularState = "one";
        private const string PluralState = "many";

        public Slot379IndicatorController(ISlotSceneProvider slotSceneProvider)
        {
            // The node is found by id on first use and then cached, so the slot scene must be
            // loaded before either switch method is first called.
            _fsMeterNodeLazy = new Lazy<ControlNode>(() => 
                slotSceneProvider.SlotScene.FindById<ControlNode>(FreeSpinsMeterText));
        }
        
        public void SwitchTextToSingular()
        {
            _fsMeterNodeLazy.Value.PostStateMachineEvent(SingularState);
        }

        public void SwitchTextToPlural()
        {
            _fsMeterNodeLazy.Value.PostStateMachineEvent(PluralState);
        }
    }
}
