using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>
    /// The jackpot state: a spin that wins a jackpot (its response carries the JACKPOT_WIN feature) goes from the stop
    /// to the "Jackpot" state (Stop -> Jackpot, a conditional response transition, as 268's module finds it), and on
    /// from there as the stop would: to the end of the free spins, the free spins, the scatter or the regular spin.
    /// </summary>
    public class JackpotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public const string JackpotState = "Jackpot";

        public JackpotStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Jackpot;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState(JackpotState)
                .SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder
                .From("Stop")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(JackpotState,
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, new IsJackpotWon()));

            builder
                .From(JackpotState)
                .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder));
        }

        /// <summary>The current response wins a jackpot.</summary>
        private class IsJackpotWon : IResponseCondition<TResponse>
        {
            public bool IsSatisfied(TResponse current, TResponse previous)
            {
                var wins = current?.GetJackpotWinFeature();
                return wins != null && wins.Count > 0;
            }
        }
    }
}
