/*
 * Extends the Slot137 slot switcher so that a switch into regular mode also plays the jackpot
 * panel's "show" animation after the base switch animation. Initialize looks the panel up once and
 * ModifySwitchAction reuses it, so Initialize has to run before any switch to regular mode.
 */
using TelmeRia.Core;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot137;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170SlotSwitcher : Slot137SlotSwitcher
    {
        private ControlNode _jackpotPanel;

        public Slot170SlotSwitcher(
            IReadOnlyList<ReelEngine> reelEngines,
            ISlot137RespinCounterPanel counterPanel,
            ContainerNode slotScene,
            int animEngineIndex,
            int regularEngineIndex,
            ISlotSwitcherConfig switchConfig) :
            base(reelEngines,
                counterPanel,
                slotScene,
                animEngineIndex,
                regularEngineIndex,
                switchConfig)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // The panel is found by the id "jackpot". ModifySwitchAction dereferences this field
            // without a null check.
            _jackpotPanel = SlotScene.FindById<ControlNode>("jackpot");
        }

        protected override AbstractIntervalAction ModifySwitchAction(AbstractIntervalAction baseAction, int mode)
        {
            // Only the regular mode (0 with Slot170Config) gets the extra step. Free-spin and
            // respin switches return the base action unchanged.
            if (mode != SwitchConfig.RegularSlotMode)
            {
                return baseAction;
            }
            var endJpAction = _jackpotPanel.GetAnimation("show");
            // Sequencing makes the jackpot panel appear only after the base switch animation has
            // finished.
            return new SequenceInterval(baseAction, endJpAction);
        }
    }
}
