/*
 * Exposes a generic, response-typed state machine through the older
 * IGameStateMachine<SpinResponse> interface, so callers written against that interface keep
 * working. Every state, transition and command member forwards straight to the wrapped machine
 * held in _stm, which is the only state the adapter keeps. State and transition properties call
 * the matching getter on each access instead of caching the result, so they reflect whatever the
 * wrapped machine returns at that moment. The one conversion happens in DoStart, where the
 * incoming SpinResponse is narrowed to TResponse before being handed on.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.EnvironmentComponents
{
    /// <summary>
    /// Temporary adapter GameStateMachine to GenericGameStateMachine for compatibility with the old API
    /// </summary>
    public class GenericGameStateMachineAdapter<TResponse> : AbstractGameStateMachine,
   IGameStateMachine<SpinResponse>
                                where TResponse : SpinResponse
    {
        /// <summary>
        /// The wrapped machine is set once in the constructor and never replaced, so every
        /// forwarding member targets the same instance.
        /// </summary>
        protected readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TResponse> _stm;
        public TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TResponse> GenericStateMachine => _stm;

        /// <summary>
        /// Stores the machine without a null check, so a null argument only fails later, on the
        /// first member that dereferences _stm.
        /// </summary>
        public GenericGameStateMachineAdapter(TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TResponse> genericStateMachine)
        {
            _stm = genericStateMachine;
        }
        /// <summary>
        /// Does no work, so whether or when callers invoke it has no effect on the wrapped machine.
        /// </summary>
        public void Initialize()
        {
            // do nothing to simulate the past
        }


        //States
        public IResponseState<SpinResponse> Bonus => _stm.GetBonus();
        public IResponseState<SpinResponse> BonusRecovery => _stm.GetBonusRecovery();
        public IResponseState<SpinResponse> BeginFreeSpins => _stm.GetBeginFreeSpins();
        public IResponseState<SpinResponse> FreeSpin => _stm.GetFreeSpin();
        public IResponseState<SpinResponse> EndOfFreeSpins => _stm.GetEndOfFreeSpins();
        public IResponseState<SpinResponse> FreeSpinRecovery => _stm.GetFreeSpinRecovery();
        public IResponseState<SpinResponse> Idle => _stm.GetIdle();
        public IResponseState<SpinResponse> InitGame => _stm.GetInitGame();
        public IResponseState<SpinResponse> MakeRequest => _stm.GetMakeRequest();
        public IResponseState<SpinResponse> RegularSpin => _stm.GetRegularSpin();
        public IResponseState<SpinResponse> Stop => _stm.GetStop();
        public IResponseState<SpinResponse> Scatter => _stm.GetScatter();

        // Transitions
        public IResponseTransition<SpinResponse> BonusToBeginFreeSpin => _stm.GetBonusToBeginFreeSpin();
        public IResponseTransition<SpinResponse> BonusToScatter => _stm.GetBonusToScatter();
        public IResponseTransition<SpinResponse> StopToEndFreeSpin => _stm.GetStopToEndFreeSpin();
        public IResponseTransition<SpinResponse> MakeRequestToStopBeginFreeSpin => _stm.GetMakeRequestToStopBeginFreeSpin();
        public IResponseTransition<SpinResponse> MakeRequestToStopScatter => _stm.GetMakeRequestToStopScatter();
        public IResponseTransition<SpinResponse> ScatterToFreeSpin => _stm.GetScatterToFreeSpin();
        public IResponseTransition<SpinResponse> StopToBeginFreeSpin => _stm.GetStopToBeginFreeSpin();
        public IResponseTransition<SpinResponse> StopToScatter => _stm.GetStopToScatter();
        /// <summary>
        /// Unlike the other transitions, these two are typed as the concrete classes the wrapped
        /// machine's getters return, not as IResponseTransition&lt;SpinResponse&gt;.
        /// </summary>
        public FreeSpinToMakeRequest FreeSpinToMakeRequest => _stm.GetFreeSpinToMakeRequest();
        public IdleToMakeRequest IdleToMakeRequest => _stm.GetIdleToMakeRequest();
        public IResponseTransition<SpinResponse> ImmediatelyStopToStop => _stm.GetImmediatelyStopToStop();
        public IResponseTransition<SpinResponse> InitToBonusRecovery => _stm.GetInitToBonusRecovery();
        public IResponseTransition<SpinResponse> InitToIdle => _stm.GetInitToIdle();
        public IResponseTransition<SpinResponse> InitToFreeSpinRecovery => _stm.GetInitToFreeSpinRecovery();
        public IResponseTransition<SpinResponse> MakeRequestToStopBonus => _stm.GetMakeRequestToStopBonus();
        public IResponseTransition<SpinResponse> MakeRequestToStopFreeSpin => _stm.GetMakeRequestToStopFreeSpin();
        public IResponseTransition<SpinResponse> MakeRequestToStopRegularSpin => _stm.GetMakeRequestToStopRegularSpin();
        public IResponseTransition<SpinResponse> RegularSpinToIdle => _stm.GetRegularSpinToIdle();
        public IResponseTransition<SpinResponse> StopToBonus => _stm.GetStopToBonus();
        public IResponseTransition<SpinResponse> StopToFreeSpin => _stm.GetStopToFreeSpin();
        public void DoSpin()
        {
            _stm.DoSpin();
        }

        public void DoStop()
        {
            _stm.DoStop();
        }

        /// <summary>
        /// The explicit cast requires the response's runtime type to be TResponse or derived from
        /// it. Any other SpinResponse throws InvalidCastException here, before the wrapped machine
        /// sees it, while null passes through the cast unchanged.
        /// </summary>
        public void DoStart(SpinResponse response)
        {
            _stm.DoStart((TResponse)response);
        }

        public void Resume()
        {
            _stm.Resume();
        }

        public AbstractState GetActiveState()
        {
            return _stm.GetActiveState();
        }

        /// <summary>
        /// The name is matched entirely by the wrapped machine, and this adapter adds no
        /// normalization of the string.
        /// </summary>
        public bool ActiveStateIs(string state)
        {
            return _stm.ActiveStateIs(state);
        }
    }
}
