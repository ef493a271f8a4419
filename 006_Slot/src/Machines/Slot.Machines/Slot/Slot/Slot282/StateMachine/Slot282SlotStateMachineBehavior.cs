/*
 * Custom state-machine behavior for this slot's spin flow; it requires the FreeSpins behavior. On
 * entering Scatter or BeginFreeSpins it sends the response event only when OnStartCondition is not
 * satisfied, while on EndOfFreeSpins it always sends it. From Scatter it adds transitions to Idle
 * and to ExtraWin; the ExtraWin path needs IsExtraWin and the free-spins start condition to be
 * false. From ExtraWin it moves to BeginFreeSpins when free spins are active and not ending.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;
using StateMachineBehavior = TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior;

namespace TelmeRia.Slot.Slot.Slot282.StateMachine
{
    public class Slot282SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        private readonly ICondition _startCondition;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Custom16;

        public Slot282SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            (_conditionProvider, _startCondition) = (conditionProvider, conditionProvider.GetCondition<ICondition>("OnStartCondition"));
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.FreeSpins;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEventAfterStart(stm));
            builder.OnState("BeginFreeSpins").SubscribeOnEntered(() => SendResponseEventAfterStart(stm));
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The three free-spins conditions are typed on the response, while IsExtraWin is
            // untyped.
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var freeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpins");
            var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsStart");
            var endFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsEnd");
            // Scatter gets two outgoing transitions. The ExtraWin guard combines IsExtraWin with
            // the inverted start-free-spins condition, so a spin that starts free spins does not
            // take this path.
            builder
                .From("Scatter").MakeTransitionTo<RegularSpinToIdle<TResponse>>("Idle", t => new RegularSpinToIdle<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition,
                    startFreeSpinsCondition.GetInverted()));
            // Enters BeginFreeSpins only when IsFreeSpins holds and IsFreeSpinsEnd does not.
            builder.From("ExtraWin").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginFreeSpins",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, freeSpinsCondition.And(endFreeSpinsCondition.GetInverted())));
        }

        /// <summary>
        /// Skips the response event while OnStartCondition holds; EndOfFreeSpins bypasses this
        /// check by calling SendResponseEvent directly.
        /// </summary>
        private void SendResponseEventAfterStart(ExclusiveState stm)
        {
            if (!_startCondition.IsSatisfied())
            {
                SendResponseEvent(stm);
            }
        }
    }
}
