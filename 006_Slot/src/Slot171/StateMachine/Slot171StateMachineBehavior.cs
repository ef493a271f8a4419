/*
 * Defines the state-machine behavior for machine 171. It needs two other behaviors and adds no
 * states of its own. Its only change is to rebuild the transition from Stop to ExtraWin so that it
 * also checks the spin kind.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot171.StateMachine
{
    public class Slot171StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// This supplies the named extra-win condition used when the transitions are built.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.InterlockedEve;

        public Slot171StateMachineBehavior(IConditionProvider conditionProvider, 
            ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The builder must already have these behaviors, since this one changes transitions they
        /// set up.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.CircuitOfInformation;
            yield return StateMachineBehavior.EveSymBit;
        }

        /// <summary>
        /// Intentionally empty, because only a transition is changed.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            IsFreeSpins<TResponse> isFreeSpin = new IsFreeSpins<TResponse>();
            IsReSpins<TResponse> isReSpin = new IsReSpins<TResponse>();
            // The regular-spin test is composed from the free-spin and respin conditions built
            // just above.
            var regularSpinCondition = new IsRegularSpin<TResponse>(isFreeSpin, isReSpin);
            // This is true when the response is a scatter result. It is inverted below.
            var scatterCondition = new ResponseFuncCondition<TResponse>((c, p) => c.IsScatter);
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            // The existing Stop to ExtraWin transition is removed first so the replacement does
            // not sit beside it. The new one combines the provider's IsExtraWin condition with
            // "regular spin and not scatter".
            builder
                .From("Stop")
                .RemoveTransitionTo<StopToExtraWin<TResponse>>("ExtraWin")
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => 
                    new StopToExtraWin<TResponse>((AbstractState)t, ResponseHolder, extraWinCondition,
                        regularSpinCondition.And(scatterCondition.GetInverted())));
        }
    }
}
