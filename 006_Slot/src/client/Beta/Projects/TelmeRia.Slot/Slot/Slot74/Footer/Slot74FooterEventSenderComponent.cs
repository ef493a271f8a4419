/*
 * Footer event sender for this slot; it only stores the game state machine and otherwise acts as
 * the base FooterEventSenderComponent.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot74.Footer
{
    public class Slot74FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        public Slot74FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine) : base()
        {
            _stateMachine = stateMachine;
        }
    }
}
