/*
 * From the Scatter state, goes to SwitchEngine when an engine switch is pending and the response
 * has more free spins than the previous one.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot118.Transitions
{
    internal class Slot118ScatterToSwitchEngine<TResponse> : Slot118ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public Slot118ScatterToSwitchEngine(AbstractState targetState, ResponseHolder<TResponse> responseHolder, Slot118GameZoneManager gameZoneManager) : base(targetState, responseHolder, gameZoneManager)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            var response = re.Response;
            // Example: a previous count of 3 and a current count of 10 passes, while equal counts
            // fail. With no previous response, int > null is false, so the transition does not
            // fire.
            return _gameZoneManager.WillEngineBeSwitched && response.FreeSpins.Count > PreviousResponse?.FreeSpins.Count;
        }
    }
}
