/*
 * Activation controller that remembers whether it activated itself, so Deactivate can skip the
 * base work in one case.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Switcher
{
    public class Slot310SlotActivationController: SlotActivationController
    {
        private bool _isActive;

        public Slot310SlotActivationController(
            int mode,
            IReadOnlyList<ControlNode> slotObjects,
            IReadOnlyList<ReelEngine> reelEngines,
            string activeState,
            string inactiveState
        ) : base(mode, slotObjects, reelEngines, activeState, inactiveState) { }
        
        public override void Activate()
        {
            base.Activate();
            _isActive = true;
        }

        public override void Deactivate()
        {
            // Deactivation is skipped only when this controller is not marked active and at least
            // one of its engines is inactive. If every engine is active, it still deactivates even
            // without a prior Activate. An empty engine list makes All true, so deactivation
            // proceeds.
            if (!_isActive && !ReelEngines.All(e => e.Active)) { return; }
            
            base.Deactivate();
            _isActive = false;
        }
    }
}
