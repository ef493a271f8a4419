/*
 * A response transition that accepts a response only when it is collapsing and holds at least one
 * free spin. On reposting, it sends a new SpinEvent to its source state.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Events;
using Monosyne.Fsm;
using IDisposable = System.IDisposable;

namespace TelmeRia.Slot.SlotCommon.Slot57
{
  namespace Transitions
  {
    public class BeginFreeSpinsToRespinRecovery<TResponse> : RepostResponseTransition<TResponse> where TResponse : SpinResponse
    {
      public BeginFreeSpinsToRespinRecovery(AbstractState targetState, ResponseHolder<TResponse> responseHolder) : base(targetState, responseHolder) { }

      protected override void RepostEvent() {
        // Sends a fresh SpinEvent rather than reposting the original response event.
        SourceState.SendEvent(new SpinEvent());
      }

      protected override bool ResponseEventTest(ResponseEvent<TResponse> re) {
        return re.Response.IsCollapsing && re.Response.FreeSpins.Count > 0;
      }
    }
  }
}
