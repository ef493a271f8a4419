/*
 * Adds the FreeFall behaviour on top of the Base behaviour. It adds two states: Respin, a request
 * state, and RespinRecovery, a response state. It then wires them into the Base states InitGame,
 * RegularSpin, FreeSpin and Stop. Each From block first adds its free-fall transition, then
 * refreshes the base transitions it names. Respin always leads back to Stop, and Stop may lead to
 * Respin again. This lets a chain of collapsing falls loop through Stop, one fall at a time.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon.Slot57.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57.StateMachine
{
    /// <summary>
    /// The free-fall part of the game state machine: a collapsing response (from a regular spin or a free spin, or a
    /// fall that collapses again) leads to "Respin", which asks for the next fall and stops on its response; a game that starts in the
    /// middle of a fall goes to "RespinRecovery", and the next spin there goes on with the fall.
    /// </summary>
    public class FreeFallStateMachineBehaviour<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// Sends the spin request made by the Respin state.
        /// </summary>
        private readonly ISpinRequestor<TResponse> _spinRequestor;

        /// <summary>
        /// The response holder goes to the base class and comes back as ResponseHolder. The Respin
        /// state and every free-fall transition share it.
        /// </summary>
        public FreeFallStateMachineBehaviour(ResponseHolder<TResponse> responseHolder, ISpinRequestor<TResponse> spinRequestor) : base(responseHolder)
        {
            _spinRequestor = spinRequestor;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.FreeFall;

        /// <summary>
        /// Base is required because every free-fall transition starts from, or returns to, one of
        /// its states.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Respin requests the next fall through the spin requestor and puts the response into
            // the shared holder.
            builder.AddState(new MakeRequest<TResponse>(FreeFallStateMachineStates.Respin, ResponseHolder, _spinRequestor));
            // RespinRecovery only holds the restored response. Its only way out is a spin event,
            // which leads to Respin.
            builder.AddResponseState(FreeFallStateMachineStates.RespinRecovery);
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // When the game starts, InitToRespinRecovery reads the response holder to catch a game
            // that stopped in the middle of a fall.
            builder.From("InitGame")
                   .MakeTransitionTo(FreeFallStateMachineStates.RespinRecovery, t => new InitToRespinRecovery<TResponse>(t, ResponseHolder))
                   .RefreshTransitionTo<InitToIdle<TResponse>>("Idle")
                   .RefreshTransitionTo<InitToFreeSpinRecovery<TResponse>>("FreeSpinRecovery")
                   .RefreshTransitionTo<InitToBonusRecovery<TResponse>>("BonusRecovery")
                   .RefreshTransitionTo<InitToScatter<TResponse>>("Scatter");
            // A regular spin whose response collapses goes to Respin instead of Idle.
            builder.From("RegularSpin")
                   .MakeTransitionTo(FreeFallStateMachineStates.Respin, t => new RegularSpinToRespin<TResponse>(t, ResponseHolder))
                   .RefreshTransitionTo<RegularSpinToIdle<TResponse>>("Idle");
            builder.From("FreeSpin")
                   .MakeTransitionTo(FreeFallStateMachineStates.Respin, t => new FreeSpinToRespin<TResponse>(t, ResponseHolder));
            // Stop gets every fall's response. From there, StopToReSpin starts the next fall while
            // the response still collapses.
            builder.From("Stop")
                   .MakeTransitionTo(FreeFallStateMachineStates.Respin, t => new StopToReSpin<TResponse>(t, ResponseHolder))
                   .RefreshTransitionTo<StopToScatter<TResponse>>("Scatter")
                   .RefreshTransitionTo<StopToBonus<TResponse>>("Bonus")
                   .RefreshTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins")
                   .RefreshTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin")
                   .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins")
                   .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin");
            builder.From(FreeFallStateMachineStates.Respin)
                   .MakeTransitionTo("Stop", t => new RespinToStop<TResponse>(t, ResponseHolder));
            // The spin event alone moves a recovered game on. No check is made on the response.
            builder.From(FreeFallStateMachineStates.RespinRecovery)
                   .MakeTransitionTo(FreeFallStateMachineStates.Respin, t => new EventTransition<SpinEvent>(t));
        }
    }
}
