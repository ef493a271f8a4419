/*
 * Replaces the win message sent after a spin that follows a respin with one built from the
 * collapsing win amount. Every other case is left to the base sender.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Common.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Slot.Slot137.Footer;

namespace TelmeRia.Slot.Slot.Slot170.Footer
{
    internal class Slot170FooterEventSenderComponent : Slot137FooterEventSenderComponent
    {
        public Slot170FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine) : base(stateMachine)
        {
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // A null previous response makes the comparison false and falls through to the base
            // message; otherwise both Win arguments carry the collapsing win amount.
            if (previous?.ReSpinCount > 0)
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new Win(current.CollapsingWinAmount, current.CollapsingWinAmount));
            }
            else
            {
                base.SendWinMessage(current, previous);
            }
        }
    }
}
