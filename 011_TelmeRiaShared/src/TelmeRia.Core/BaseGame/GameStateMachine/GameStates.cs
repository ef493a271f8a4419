/*
 * Names each state of the common game state machine as a string constant, for code that picks out
 * a state by its name, as ActiveStateIs does.
 */
namespace TelmeRia.Core.BaseGame.GameStateMachine
{
    /// <summary>The names of the states of the common game state machine.</summary>
    public static class GameStates
    {
        public const string InitGame = "InitGame";
        public const string Idle = "Idle";
        public const string RegularSpin = "RegularSpin";
        public const string Stop = "Stop";
        /// <summary>
        /// ImmediatelyStop and the four re-spin states have names here, though
        /// IGameStateMachine&lt;TResponse&gt; exposes no state property for them.
        /// </summary>
        public const string ImmediatelyStop = "ImmediatelyStop";
        public const string Scatter = "Scatter";
        public const string Bonus = "Bonus";
        public const string BonusRecovery = "BonusRecovery";
        public const string BeginFreeSpins = "BeginFreeSpins";
        public const string FreeSpin = "FreeSpin";
        public const string FreeSpinRecovery = "FreeSpinRecovery";
        public const string EndOfFreeSpins = "EndOfFreeSpins";
        public const string BeginRespins = "BeginRespins";
        public const string Respins = "Respins";
        public const string RespinsRecovery = "RespinsRecovery";
        public const string EndOfRespins = "EndOfRespins";
        public const string MakeRequest = "MakeRequest";
    }
}
