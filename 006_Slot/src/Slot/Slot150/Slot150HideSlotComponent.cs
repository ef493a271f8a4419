/*
 * Hides the main slot while a bonus runs and restores it afterwards. The bonus start event posts
 * the "bonus" state to the slot_0 node and hides btn_jackpot, while a finished or a canceled bonus
 * posts "default" and shows the button again.
 */
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot150
{
    class Slot150HideSlotComponent : ListenerSlotComponent, Slots.Common.IListener<SlotEvents.BonusCanceled>,
        Slots.Common.IListener<SlotEvents.BonusFinished>, Slots.Common.IListener<SlotCommon.Slot150.Events.BonusStartedEvent>
    {
        public void Handle(SlotEvents.BonusCanceled message)
        {
            ShowSlot();
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            ShowSlot();
        }

        public void Handle(SlotCommon.Slot150.Events.BonusStartedEvent message)
        {
            HideSlot();
        }

        private void HideSlot()
        {
            // Both nodes are looked up by id on every call rather than kept in fields.
            MachineEnvironment.SlotScene.FindById("slot_0").PostStateMachineEvent("bonus");
            MachineEnvironment.SlotScene.FindById("btn_jackpot").Visible = false;
        }

        private void ShowSlot()
        {
            MachineEnvironment.SlotScene.FindById("slot_0").PostStateMachineEvent("default");
            MachineEnvironment.SlotScene.FindById("btn_jackpot").Visible = true;
        }
    }
}
