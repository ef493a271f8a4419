/*
 * After the reels stop, enters CompleteMiniSlots when the main engine is about to be reactivated
 * and free spins are either in play or have just run out.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot118.Transitions
{
    internal class Slot118StopToCompleteMiniSlots<TResponse> :  Slot118ResponseTransition<TResponse>
        where TResponse : SpinResponse
    {
        public Slot118StopToCompleteMiniSlots(AbstractState targetState, ResponseHolder<TResponse> responseHolder, Slot118GameZoneManager gameZoneManager) : base(targetState, responseHolder ,gameZoneManager )
        {
        }

        protected override bool ResponseEventTest(ResponseEvent<TResponse> re)
        {
            // Because && binds tighter than ||, this reads as Activated and (current count > 0 or
            // (previous exists and previous count == 1)). Example: a previous count of 1 and a
            // current count of 0 passes, which is the last free spin.
            return _gameZoneManager.WillMainEngineBeActivated &&
                   (re.Response.FreeSpins.Count > 0 ||
                   PreviousResponse != null && PreviousResponse.FreeSpins.Count == 1);
        }
    }
}
