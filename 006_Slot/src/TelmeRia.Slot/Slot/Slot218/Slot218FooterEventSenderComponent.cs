using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot137.Footer;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The footer events of slot 218's family: slot 137's, with the re-spins' win told as their collapsing win.
    /// </summary>
    internal class Slot218FooterEventSenderComponent : Slot137FooterEventSenderComponent
    {
        public Slot218FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine) : base(stateMachine)
        {
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (current.ReSpinCount > 0 || (previous != null && previous.ReSpinCount > 0))
            {
                MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(current.CollapsingWinAmount, current.FreeSpinsAmount));
                return;
            }

            base.SendWinMessage(current, previous);
        }
    }
}
