namespace TelmeRia.Core.BaseGame.GameStateMachine
{
    /// <summary>The base of the game state machines that older slots take through IGameStateMachine&lt;TResponse&gt;.</summary>
    public abstract class AbstractGameStateMachine
    {
    }
}
