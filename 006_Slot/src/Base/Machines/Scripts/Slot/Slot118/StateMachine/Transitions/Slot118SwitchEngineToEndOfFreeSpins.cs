/*
 * Leaves SwitchEngine for EndOfFreeSpins when the main engine is reactivated and the last free
 * spin has just been played without a bonus or scatter result.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot118.Transitions
{
    internal class Slot118SwitchEngineToEndOfFreeSpins<TResponse> : Slot118ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        public Slot118SwitchEngineToEndOfFreeSpins(AbstractState targetState, ResponseHolder<TResponse> responseHolder, Slot118GameZoneManager gameZoneManager) : base(targetState, responseHolder, gameZoneManager)
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            var response = re.Response;
            // All five conditions must hold: the previous count is exactly 1, the current count is
            // 0, and neither IsBonus nor IsScatter is set. A null previous response makes the ?.
            // comparison false.
            return _gameZoneManager.WillMainEngineBeActivated  && response.FreeSpins.Count == 0 && PreviousResponse?.FreeSpins.Count == 1 && !response.IsBonus && !response.IsScatter;
        }
    }
}
