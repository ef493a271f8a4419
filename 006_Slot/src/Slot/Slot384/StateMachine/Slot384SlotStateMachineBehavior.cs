/*
 * Adds Slot384 states and transitions on top of the payouts and free spins behaviors it declares
 * as required. It adds response states for free spin mode selection and for playing and restoring
 * the pick bonus, and routes InitGame and RegularSpin into them through named conditions. From
 * there the machine leads out to Idle or into free spins. It also removes the ExtraWin transitions
 * from EndOfFreeSpins and Stop, and several states send the current response event when entered.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot384.Constants;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot384.StateMachine
{
    public class Slot384SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ICondition _startCondition;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot384;

        public Slot384SlotStateMachineBehavior(TelmeRia.Core.BaseGame.GameStateMachine.ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
            _startCondition = conditionProvider.GetCondition<ICondition>("OnStartCondition");
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Payouts;
            yield return StateMachineBehavior.FreeSpins;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, Monosyne.Fsm.ExclusiveState stm)
        {
            builder.OnState("BeginFreeSpins").SubscribeOnEntered(() => SendResponseEventAfterStart(stm));
            builder.OnState("Scatter").SubscribeOnEntered(() => base.SendResponseEvent(stm));
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => base.SendResponseEvent(stm));
            // SelectFreeSpinMode is added without an entry handler, so entering it sends no
            // response event here, unlike the bonus states below.
            builder.AddResponseState(Slot384Constants.SelectFreeSpinMode);
            builder.AddResponseState(Slot384Constants.PlayBonusGame).SubscribeOnEntered(() => base.SendResponseEvent(stm));
            builder.AddResponseState(Slot384Constants.RestoreBonusGame).SubscribeOnEntered(() => base.SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
            var isFsSelection = _conditionProvider.GetCondition<ICondition>("IsFreeSpinsSelection");
            // True once no free spins remain after some were awarded. TotalFreeSpins 8 with an
            // empty FreeSpins list passes; TotalFreeSpins 0 does not, so a selection that awarded
            // nothing does not lead to EndOfFreeSpins.
            var endFsConditionFix = new ResponseFuncCondition<TResponse>((c, p) => c.FreeSpins.Count == 0 && c.TotalFreeSpins > 0);
            var isBonusGame = _conditionProvider.GetCondition<ICondition>("IsBonusGame");
            var isBonusGameRestore = _conditionProvider.GetCondition<ICondition>("IsBonusGameRecovery");
            var isBaseGame = _conditionProvider.GetCondition<ICondition>("IsRegularSpins");

            // Start and End behaviors
            builder.From("InitGame")
                .MakeTransitionTo<ConditionalTransition>(Slot384Constants.RestoreBonusGame, t => new ConditionalTransition(t, isBonusGameRestore))
                .MakeTransitionTo<ConditionalTransition>(Slot384Constants.SelectFreeSpinMode, t => new ConditionalTransition(t, isFsSelection));

            builder.From("RegularSpin")
                .MakeTransitionTo<ConditionalTransition>(Slot384Constants.SelectFreeSpinMode, t => new ConditionalTransition(t, isFsSelection))
                .MakeTransitionTo<ConditionalTransition>(Slot384Constants.PlayBonusGame, t => new ConditionalTransition(t, isBonusGame));

            builder.From(Slot384Constants.RestoreBonusGame)
                .MakeTransitionTo<ConditionalTransition>("Idle", t => new ConditionalTransition(t, isBaseGame));

            // Leaving the pick bonus uses the same transition type that takes a regular spin to
            // Idle, reading the held response.
            builder.From(Slot384Constants.PlayBonusGame)
                .MakeTransitionTo<RegularSpinToIdle<TResponse>>("Idle", t => new RegularSpinToIdle<TResponse>(t, ResponseHolder));

            // After the mode is chosen, the machine goes to BeginFreeSpins when the start
            // condition holds, to FreeSpin through the response-driven stop transition, or to
            // EndOfFreeSpins when the condition above holds.
            builder.From(Slot384Constants.SelectFreeSpinMode)
                .MakeTransitionTo<ConditionalTransition>("BeginFreeSpins", t => new ConditionalTransition(t, startFreeSpinsCondition))
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("EndOfFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, endFsConditionFix));
            
            // Together with the removal from Stop, this keeps the machine from reaching ExtraWin
            // after free spins end or after a stop.
            builder.From("EndOfFreeSpins")
               .RemoveTransitionTo<EndOfFreeSpinExtraWinTransition<TResponse>>("ExtraWin");

            builder.From("Stop")
                .RemoveTransitionTo<StopToExtraWin<TResponse>>("ExtraWin");
        }

        /// <summary>
        /// Suppresses the response event on BeginFreeSpins while OnStartCondition is satisfied;
        /// otherwise the event is sent as in the other states.
        /// </summary>
        private void SendResponseEventAfterStart(Monosyne.Fsm.ExclusiveState stm)
        {
            if (!_startCondition.IsSatisfied())
            {
                base.SendResponseEvent(stm);
            }
        }
    }
}
