/*
 * Respin counter panel for this slot that, besides the base subscriptions, registers itself with
 * the machine event aggregator so it receives lock-it-link start and end messages.
 */
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using Slots.Common;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot190
{
    public partial class Slot190RespinCounterPanelComponent : RespinCounterPanelComponent, 
        IListener<LockItLinkEvents.Start>,
        IListener<LockItLinkEvents.End>
    {

        public Slot190RespinCounterPanelComponent(IRespinCounterNameConvention nameConvention) 
            : base(nameConvention)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Registration follows the base subscription, so both the base listeners and these
            // lock-it-link handlers are active afterwards.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

    }
}
