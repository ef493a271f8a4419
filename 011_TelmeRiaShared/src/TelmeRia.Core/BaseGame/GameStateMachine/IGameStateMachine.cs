/*
 * Lays out the game state machine that the older slots drive through typed properties: each
 * standard state as an IResponseState that reports the current and previous response, and each
 * transition named by its source state followed by its target. BaseReelsGame and AbstractReelsGame
 * reach it by casting GameEnvironment.GameStateMachine, a plain object, to this interface. Where
 * that cast fails, their spin, stop and bonus wiring does nothing.
 */
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;

namespace TelmeRia.Core.BaseGame.GameStateMachine
{
    /// <summary>The game state machine as the older slots use it: its standard states and transitions as properties.</summary>
    public interface IGameStateMachine<TResponse>
    {
        /// <summary>
        /// BaseReelsGame replaces the enter actions of these two states, so that after a bonus
        /// response they hold until EndBonus is called.
        /// </summary>
        IResponseState<TResponse> Bonus { get; }
        IResponseState<TResponse> BonusRecovery { get; }
        IResponseState<TResponse> BeginFreeSpins { get; }
        IResponseState<TResponse> FreeSpin { get; }
        IResponseState<TResponse> EndOfFreeSpins { get; }
        IResponseState<TResponse> FreeSpinRecovery { get; }
        IResponseState<TResponse> Idle { get; }
        IResponseState<TResponse> InitGame { get; }
        IResponseState<TResponse> MakeRequest { get; }
        IResponseState<TResponse> RegularSpin { get; }
        IResponseState<TResponse> Stop { get; }
        IResponseState<TResponse> Scatter { get; }

        IResponseTransition<TResponse> BonusToBeginFreeSpin { get; }
        IResponseTransition<TResponse> BonusToScatter { get; }
        IResponseTransition<TResponse> StopToEndFreeSpin { get; }
        IResponseTransition<TResponse> MakeRequestToStopBeginFreeSpin { get; }
        IResponseTransition<TResponse> MakeRequestToStopScatter { get; }
        IResponseTransition<TResponse> ScatterToFreeSpin { get; }
        IResponseTransition<TResponse> StopToBeginFreeSpin { get; }
        IResponseTransition<TResponse> StopToScatter { get; }
        /// <summary>
        /// These two are exposed as their concrete transition types rather than as
        /// IResponseTransition&lt;TResponse&gt;.
        /// </summary>
        FreeSpinToMakeRequest FreeSpinToMakeRequest { get; }
        IdleToMakeRequest IdleToMakeRequest { get; }
        IResponseTransition<TResponse> ImmediatelyStopToStop { get; }
        IResponseTransition<TResponse> InitToBonusRecovery { get; }
        IResponseTransition<TResponse> InitToIdle { get; }
        IResponseTransition<TResponse> InitToFreeSpinRecovery { get; }
        IResponseTransition<TResponse> MakeRequestToStopBonus { get; }
        IResponseTransition<TResponse> MakeRequestToStopFreeSpin { get; }
        IResponseTransition<TResponse> MakeRequestToStopRegularSpin { get; }
        IResponseTransition<TResponse> RegularSpinToIdle { get; }
        IResponseTransition<TResponse> StopToBonus { get; }
        IResponseTransition<TResponse> StopToFreeSpin { get; }

        void Initialize();
        /// <summary>
        /// AbstractReelsGame.DoSpin and DoStop forward here unchanged.
        /// </summary>
        void DoSpin();
        void DoStop();
        void DoStart(TResponse response);
        void Resume();
        AbstractState GetActiveState();
        /// <summary>
        /// Takes a name from GameStates.
        /// </summary>
        bool ActiveStateIs(string state);
    }
}
