using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot137.Footer;

namespace TelmeRia.Slot.Slot.Slot231
{
    /// <summary>
    /// The footer event sender of slot 231: slot 137's, which reads the respins from the state machine.
    /// </summary>
    internal class Slot231FooterEventSenderComponent : Slot137FooterEventSenderComponent
    {
        public Slot231FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine)
            : base(stateMachine)
        {
        }
    }
}
