/*
 * Extends the game state machine, for a response type derived from SpinResponse, with re-spins
 * states and the transitions into, through and out of them. The transitions connect the
 * make-request and stop steps, the idle and scatter exits, recovery from init and free-spins
 * states, and bonus entry points.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.RespinsSlot
{
    public interface IRespinsStateMachine<TResponse> : IGameStateMachine<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// Three re-spins states covering begin, end and recovery; each works with responses of
        /// TResponse.
        /// </summary>
        IResponseState<TResponse> BeginRespins { get; }
        IResponseState<TResponse> EndOfRespins { get; }
        IResponseState<TResponse> RespinsRecovery { get; }
        
        IResponseTransition<TResponse> MakeRequestToStopBeginRespins { get; }
        IResponseTransition<TResponse> StopToBeginRespins { get; }
        
        IResponseTransition<TResponse> MakeRequestToStopRespins { get; }
        IResponseTransition<TResponse> StopToRespins { get; }
        
        /// <summary>
        /// The only member typed as plain ITransition rather than
        /// IResponseTransition&lt;TResponse&gt;, so it carries no response type.
        /// </summary>
        ITransition RespinsToMakeRequest { get; }
        
        IResponseTransition<TResponse> MakeRequestToEndRespins { get; }
        IResponseTransition<TResponse> StopToEndRespins { get; }
        
        IResponseTransition<TResponse> EndRespinsToIdle { get; }
        IResponseTransition<TResponse> EndRespinsToScatter { get; }
        
        /// <summary>
        /// Recovery entries, by name, from init and from the free-spins recovery, end and begin
        /// states.
        /// </summary>
        IResponseTransition<TResponse> InitToRespinsRecovery { get; }
        IResponseTransition<TResponse> FreeSpinRecoveryToRespinsRecovery { get; }
        IResponseTransition<TResponse> EndFreeSpinToRespinRecovery { get; }
        IResponseTransition<TResponse> BeginFreeSpinToRespinRecovery { get; }
        
        /// <summary>
        /// Bonus entries into re-spins at the begin, running and end stages.
        /// </summary>
        IResponseTransition<TResponse> BonusToBeginRespins { get; }
        IResponseTransition<TResponse> BonusToRespins { get; }
        IResponseTransition<TResponse> BonusToEndRespins { get; }
    }
}
