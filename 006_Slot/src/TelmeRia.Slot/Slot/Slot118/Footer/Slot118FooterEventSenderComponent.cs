using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot118.Footer
{
    /// <summary>Slot 118's footer event sender: the common one, with the state machine and the game zone manager at hand for its slots.</summary>
    internal class Slot118FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected readonly IGameStateMachine<SpinResponse> _stateMachine;
        protected readonly Slot118GameZoneManager _gameZoneManager;

        public Slot118FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine, Slot118GameZoneManager gameZoneManager)
        {
            _stateMachine = stateMachine;
            _gameZoneManager = gameZoneManager;
        }
    }
}
