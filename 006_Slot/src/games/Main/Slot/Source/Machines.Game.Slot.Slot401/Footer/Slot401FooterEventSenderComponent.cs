/*
 * Sends no Win message while the "IsReSpins" condition is satisfied. Otherwise it sends one
 * carrying the current response's win amount and free spins amount.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Win = TelmeRia.Shared.Slot.Events.SlotEvents.Win;

namespace TelmeRia.Slot.Slot.Slot401.Footer
{
    public class Slot401FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly ICondition _isRespin;

        public Slot401FooterEventSenderComponent(IConditionProvider conditionProvider)
        {
            // Looked up once at construction and re-evaluated on every SendWinMessage call.
            _isRespin = conditionProvider.GetCondition<ICondition>("IsReSpins");
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (_isRespin.IsSatisfied())
            {
                return;
            }

            MachineEnvironment.EventAggregator.SendMessage(
                new Win(current.WinAmount, current.FreeSpinsAmount));
        }
    }
}
