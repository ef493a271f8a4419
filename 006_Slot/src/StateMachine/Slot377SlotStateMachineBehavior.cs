/*
 * Extends the base slot state machine with a pick-bonus flow driven by named conditions. It
 * declares the regular-spin and free-spin behaviors as required. It adds response states for
 * playing, restoring and ending the bonus. The bonus can be entered from Stop, FreeSpinRecovery or
 * InitGame and left towards Idle, FreeSpin or EndOfFreeSpins. Entering a configured state sends a
 * response event through the shared response holder. Scatter and BeginFreeSpins skip that event
 * while OnStartCondition is satisfied.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot377.StateMachine
{
    public class Slot377SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ICondition _startCondition;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.PickBonus;

        public Slot377SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
            // Fetched once in the constructor and checked again on each entry to Scatter or
            // BeginFreeSpins.
            _startCondition = conditionProvider.GetCondition<ICondition>("OnStartCondition");
        }

        /// <summary>
        /// Lists the behaviors this one depends on; the states and transitions below refer to
        /// states such as Stop, FreeSpin and EndOfFreeSpins.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.RegularSpins;
            yield return StateMachineBehavior.FreeSpins;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder
                .OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEventAfterStart(stm));

            builder.AddResponseState("pickBonusPlay")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState("pickBonusRestore")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState("pickBonusEnd")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("BeginFreeSpins")
                .SubscribeOnEntered(() => SendResponseEventAfterStart(stm));

            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isPickBonus = _conditionProvider.GetCondition<ICondition>("IsPickBonus");
            var isPickBonusEnd = _conditionProvider.GetCondition<ICondition>("IsPickBonusEnd");
            var isFsRecovery = _conditionProvider.GetCondition<ICondition>("IsFreeSpinRecovery");
            var isRegularSpins = _conditionProvider.GetCondition<ICondition>("IsRegularSpins");

            // Built here from the response itself: it holds when FreeSpins is empty but
            // TotalFreeSpins is above zero. For example, Count 0 with TotalFreeSpins 10 lets
            // pickBonusEnd go to EndOfFreeSpins.
            ResponseFuncCondition<TResponse> endFsConditionFix = new ResponseFuncCondition<TResponse>((c, p) => c.FreeSpins.Count == 0 && c.TotalFreeSpins > 0);

            // The ImmediatelyStop to Stop transition is refreshed with this typed transition. The
            // EndOfFreeSpins to ExtraWin transition is removed, so the flow after free spins no
            // longer passes through ExtraWin.
            builder.From("ImmediatelyStop")
                .RefreshTransitionTo<ImmediatelyStopToStop<TResponse>>("Stop");

            builder.From("EndOfFreeSpins")
                .RemoveTransitionTo<EndOfFreeSpinExtraWinTransition<TResponse>>("ExtraWin");

            // The bonus is entered from Stop only when IsPickBonus holds. Leaving pickBonusPlay
            // for pickBonusEnd needs IsPickBonusEnd.
            builder.From("Stop")
                .MakeTransitionTo<ConditionalTransition>("pickBonusPlay", t => new ConditionalTransition((AbstractState)t, isPickBonus));

            builder.From("pickBonusPlay").MakeTransitionTo<ConditionalTransition>("pickBonusEnd", t => new ConditionalTransition((AbstractState)t, isPickBonusEnd));
            // pickBonusEnd gets three exits. Idle applies when IsRegularSpins holds, FreeSpin goes
            // through StopToFreeSpin reading the response holder, and EndOfFreeSpins uses the
            // count condition above.
            builder.From("pickBonusEnd").MakeTransitionTo<ConditionalTransition>("Idle",
                t => new ConditionalTransition((AbstractState)t, isRegularSpins))
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>((AbstractState)t, ResponseHolder))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("EndOfFreeSpins", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, endFsConditionFix));

            builder.From("FreeSpinRecovery")
                .MakeTransitionTo<ConditionalTransition>("pickBonusPlay", t => new ConditionalTransition((AbstractState)t, isPickBonus));

            // On game start, free-spin recovery comes first. pickBonusPlay is entered only when
            // IsPickBonus holds and IsFreeSpinRecovery does not. Otherwise recovery goes to
            // FreeSpinRecovery, which can then enter pickBonusPlay itself.
            builder.From("InitGame")
                .MakeTransitionTo<ConditionalTransition>("pickBonusPlay", t => new ConditionalTransition((AbstractState)t, isPickBonus.And(isFsRecovery.GetInverted())))
                .MakeTransitionTo<ConditionalTransition>("FreeSpinRecovery", t => new ConditionalTransition((AbstractState)t, isFsRecovery));
        }

        /// <summary>
        /// Sends the response event only while OnStartCondition is not satisfied, so the two states
        /// it is attached to stay silent during that condition.
        /// </summary>
        private void SendResponseEventAfterStart(ExclusiveState stm)
        {
            if (_startCondition.IsSatisfied() == false)
            {
                SendResponseEvent(stm);
            }
        }
    }
}
