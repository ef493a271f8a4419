/*
 * Holds the two latest responses for the states that share it. Each push moves the current
 * response back to previous, so after pushing A and then B, Current is B and Previous is A.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame.GameStateMachine
{
    /// <summary>Keeps the response the game state machine works on and the one before it.</summary>
    public class ResponseHolder<TResponse> : IWritableResponseProvider<TResponse>
    {
        public TResponse CurrentResponse { get; set; }
        public TResponse PreviousResponse { get; set; }

        public TResponse Current => CurrentResponse;
        public TResponse Previous => PreviousResponse;

        public void PushResponse(TResponse response)
        {
            PreviousResponse = CurrentResponse;
            CurrentResponse = response;
        }

        public void PushNext(TResponse response) => PushResponse(response);

        /// <summary>
        /// Both become default, which is null for reference-type responses.
        /// </summary>
        public void Clear()
        {
            CurrentResponse = default(TResponse);
            PreviousResponse = default(TResponse);
        }
    }
}
