using TelmeRia.Core.BaseGame.GameStateMachine;

namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// Gives the responses that the game state machine holds: the current and the previous response of its make
    /// request state (the last spin's answer and the one before).
    /// </summary>
    public class GameStateMachineResponseProvider<T> : IResponseProvider<T>
    {
        private readonly IGameStateMachine<T> _gameStateMachine;

        public GameStateMachineResponseProvider(IGameStateMachine<T> gameStateMachine)
        {
            _gameStateMachine = gameStateMachine;
        }

        public T Current => _gameStateMachine.MakeRequest.CurrentResponse;

        public T Previous => _gameStateMachine.MakeRequest.PreviousResponse;
    }
}
