/*
 * Footer event sender built on the Slot305 variant; it keeps its own reference to the state
 * machine and adds OnEndOfReSpins, which only sends the base stop message.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot305.Footer;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot317.Footer
{
    internal class Slot317FooterEventSenderComponent : Slot305FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot317FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine, 
            IEventAggregator eventAggregator) : base(stateMachine, eventAggregator)
        {
            _stateMachine = stateMachine;
        }

        private void OnEndOfReSpins() => SendStopMessage();
    }
}
