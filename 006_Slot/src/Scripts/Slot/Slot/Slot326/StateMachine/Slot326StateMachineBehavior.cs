/*
 * Adds respins behavior to the game state machine and declares that the free spins behavior is
 * required. ConfigureStates sends the response event whenever FreeSpin is entered and adds a
 * NextBonus response state. ConfigureTransitions lets Bonus move to NextBonus when the response
 * carries the EXTERNAL_BONUS_GAME feature. From NextBonus, transitions lead to the free spin
 * states, a regular spin, scatter or extra win. EndOfRespins goes to EndOfFreeSpins when free
 * spins and respins end together, and otherwise may go to ExtraWin.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot326.StateMachine
{
    public class Slot326StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot326StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpins;
        /// <summary>
        /// The ReSpins behavior depends on the FreeSpins behavior, whose states, such as FreeSpin,
        /// are configured here.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior() => new[]{StateMachineBehavior.FreeSpins};

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {

            builder.OnState("FreeSpin").SubscribeOnEntered(() =>
            {
                // Each entry into FreeSpin sends a response event to the exclusive state stm.
                SendResponseEvent(stm);
            });
            builder.AddResponseState(Slot326GameStateMachineStates.NextBonus);
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Only the current response is checked; the previous one is ignored.
            var bonusToBonusCondition = new ResponseFuncCondition<TResponse>((c, p) =>
            {
                return c.TryGetFeature("EXTERNAL_BONUS_GAME", out _);
            });

            var isFreeSpins = new IsFreeSpins<TResponse>();
            var isRespins = new IsReSpins<TResponse>();
            // The regular spin condition is built from the free spins and respins conditions and
            // is used by the NextBonus to ExtraWin transition.
            var regularSpinCondition = new IsRegularSpin<TResponse>(isFreeSpins, isRespins);

            var isFreeSpinsAndReSpinsEnd = _conditionProvider.GetCondition<IResponseCondition<TResponse>>(Slot326ConditionConstants.IsFreeSpinsAndReSpinsEnd);
            // The inverse of isFreeSpinsAndReSpinsEnd, so the two EndOfRespins transitions below
            // use opposite tests of the same condition.
            var extraWinAfterReSpinsCondition = isFreeSpinsAndReSpinsEnd.GetInverted().ToResponseCondition();

            // Looked up by the string key "IsExtraWin" and shared by both transitions into
            // ExtraWin.
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            builder.From("Bonus")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(Slot326GameStateMachineStates.NextBonus, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, bonusToBonusCondition));
            // Each transition type decides from ResponseHolder; the ExtraWin one additionally
            // needs extraWinCondition and regularSpinCondition.
            builder.From(Slot326GameStateMachineStates.NextBonus)
                .MakeTransitionTo<BonusToFreeSpin<TResponse>>("FreeSpin", t => new BonusToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<BonusToBeginFreeSpin<TResponse>>("BeginFreeSpins", t => new BonusToBeginFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<BonusToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new BonusToEndFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<BonusToRegularSpin<TResponse>>("RegularSpin", t => new BonusToRegularSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<BonusToScatter<TResponse>>("Scatter", t => new BonusToScatter<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, regularSpinCondition));

            // Taken when free spins and respins end together.
            builder.From("EndOfRespins")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("EndOfFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFreeSpinsAndReSpinsEnd));
            // Removes any EndRespinsToExtraWinTransition to ExtraWin already registered, then adds
            // one that also requires the inverted end condition, so it is not taken when the
            // EndOfFreeSpins route applies.
            builder.From("EndOfRespins")
                .RemoveTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin")
                .MakeTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin", t => new EndRespinsToExtraWinTransition<TResponse>(t, ResponseHolder, extraWinCondition, extraWinAfterReSpinsCondition));
        }
    }
}
