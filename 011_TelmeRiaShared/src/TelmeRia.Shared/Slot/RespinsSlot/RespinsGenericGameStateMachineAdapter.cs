/*
 * Exposes the respin states and transitions of a generic state machine through the
 * IRespinsStateMachine interface. Each property looks up its object in the wrapped machine, which
 * the base class holds as _stm, on every read instead of caching it. Each read therefore reflects
 * what that machine contains at that moment. The lookups are typed by TResponse, while the
 * properties return interfaces typed by SpinResponse.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.RespinsSlot.Transitions;
using System;

namespace TelmeRia.Shared.Slot.RespinsSlot {
    [Obsolete("Use generic stm instead")]
    public class RespinsGenericGameStateMachineAdapter<TResponse>: GenericGameStateMachineAdapter<TResponse>, IRespinsStateMachine<SpinResponse> where TResponse : SpinResponse {
        /// <summary>
        /// The machine passed in is handed to the base class, and this class keeps no state of its
        /// own.
        /// </summary>
        public RespinsGenericGameStateMachineAdapter(TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TResponse> genericStateMachine) : base(genericStateMachine) { }

        /// <summary>
        /// These state names must match the strings registered in
        /// ReSpinGameStateMachineBehavior.ConfigureStates.
        /// </summary>
        public IResponseState<SpinResponse> BeginRespins => _stm.GetResponseState<TResponse>("BeginRespins");

        public IResponseState<SpinResponse> EndOfRespins => _stm.GetResponseState<TResponse>("EndOfRespins");

        public IResponseState<SpinResponse> RespinsRecovery => _stm.GetResponseState<TResponse>("RespinsRecovery");

        public IResponseTransition<SpinResponse> MakeRequestToStopBeginRespins => _stm.GetMakeRequestToStopBeginRespins<TResponse>();

        public IResponseTransition<SpinResponse> StopToBeginRespins => _stm.GetStopToBeginRespins<TResponse>();

        public IResponseTransition<SpinResponse> MakeRequestToStopRespins => _stm.GetMakeRequestToStopRespins<TResponse>();

        public IResponseTransition<SpinResponse> StopToRespins => _stm.GetStopToRespins<TResponse>();

        /// <summary>
        /// RespinsToMakeRequest is returned as a plain ITransition, which matches its non-generic
        /// registration in ReSpinGameStateMachineBehavior.
        /// </summary>
        public ITransition RespinsToMakeRequest => _stm.GetRespinsToMakeRequest<TResponse>();

        public IResponseTransition<SpinResponse> MakeRequestToEndRespins => _stm.GetMakeRequestToEndRespins<TResponse>();

        public IResponseTransition<SpinResponse> StopToEndRespins => _stm.GetStopToEndRespins<TResponse>();

        public IResponseTransition<SpinResponse> EndRespinsToIdle => _stm.GetEndRespinsToIdle<TResponse>();

        public IResponseTransition<SpinResponse> EndRespinsToScatter => _stm.GetEndRespinsToScatter<TResponse>();

        /// <summary>
        /// Recovery entry transitions, one for each source state that leads into RespinsRecovery.
        /// </summary>
        public IResponseTransition<SpinResponse> InitToRespinsRecovery => _stm.GetInitToRespinsRecovery<TResponse>();

        public IResponseTransition<SpinResponse> FreeSpinRecoveryToRespinsRecovery => _stm.GetFreeSpinRecoveryToRespinsRecovery<TResponse>();

        public IResponseTransition<SpinResponse> EndFreeSpinToRespinRecovery => _stm.GetEndFreeSpinToRespinRecovery<TResponse>();

        public IResponseTransition<SpinResponse> BeginFreeSpinToRespinRecovery => _stm.GetBeginFreeSpinToRespinRecovery<TResponse>();

        /// <summary>
        /// Bonus entries into each respin phase.
        /// </summary>
        public IResponseTransition<SpinResponse> BonusToBeginRespins => _stm.GetBonusToBeginRespins<TResponse>();
        public IResponseTransition<SpinResponse> BonusToRespins => _stm.GetBonusToRespins<TResponse>();

        public IResponseTransition<SpinResponse> BonusToEndRespins => _stm.GetBonusToEndRespins<TResponse>();
    }
}
