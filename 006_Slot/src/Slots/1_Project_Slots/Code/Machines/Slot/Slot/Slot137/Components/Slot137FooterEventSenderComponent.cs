using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot137.Footer
{
    class Slot137FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected readonly IGameStateMachine<SpinResponse> StateMachine;
        
        public Slot137FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine)
        {
            StateMachine = stateMachine;
        }

        private void OnEndOfReSpins()
        {
            SendStopMessage();
        }
    }
}
