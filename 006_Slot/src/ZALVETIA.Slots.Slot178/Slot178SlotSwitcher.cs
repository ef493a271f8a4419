/*
 * Switches slot modes as Slot170SlotSwitcher does, with one extra step for the regular mode. When
 * the target mode is SwitchConfig.RegularSlotMode, the base switch action is followed by hiding
 * the respin counter panel. For any other mode the base action is returned unchanged.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot170;
using Monosyne.Actions;
using Monosyne.Actions.Easing;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot178
{
    class Slot178SlotSwitcher : Slot170SlotSwitcher
    {
        public Slot178SlotSwitcher(IReadOnlyList<ReelEngine> reelEngines, ISlot137RespinCounterPanel counterPanel, ContainerNode slotScene, int animEngineIndex, int regularEngineIndex, ISlotSwitcherConfig switchConfig) 
            : base(reelEngines, counterPanel, slotScene, animEngineIndex, regularEngineIndex, switchConfig) { }

        protected override AbstractIntervalAction ModifySwitchAction(AbstractIntervalAction baseAction, int mode)
        {
            if (mode != SwitchConfig.RegularSlotMode)
            {
                return baseAction;
            }
            // The panel hides only after the whole base action has run.
            return new SequenceInterval(baseAction, new FuncIntervalAction(RespinCounterPanel.Hide));
        }
    }
}
