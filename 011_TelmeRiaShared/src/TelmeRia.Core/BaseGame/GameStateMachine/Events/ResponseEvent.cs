using Monosyne.Events;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Events
{
    /// <summary>Carries a spin response through the game state machine; response transitions test it.</summary>
    public class ResponseEvent<TResponse> : Event
    {
        public ResponseEvent(TResponse response)
        {
            Response = response;
        }

        public TResponse Response { get; }
    }

    /// <summary>The player (or auto play) asks for a spin.</summary>
    public class SpinEvent : Event
    {
    }

    /// <summary>The player asks the spinning reels to stop at once.</summary>
    public class StopEvent : Event
    {
    }
}
