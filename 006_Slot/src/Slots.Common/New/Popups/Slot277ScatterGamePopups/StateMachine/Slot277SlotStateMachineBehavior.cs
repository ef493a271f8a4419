/*
 * Adds this slot's own states and transitions to the game state machine, on top of the Slot and
 * FreeSpins behaviors it declares as required. After a stop, a regular spin without an extra win
 * goes to Progression. From Progression, a regular spin leads to RegularSpin and a bonus response
 * leads to Bonus. ExtraWin leads to Idle or to Progression, depending on whether the extra win
 * follows a jackpot. Entering Progression or RegularSpin sends the response event to the state
 * machine.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using static TelmeRia.Core.Conditions.ConditionExtensions;

namespace TelmeRia.Slot.Slot.Slot277.StateMachine
{
    public class Slot277SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> 
        where TResponse : SpinResponse
    {
        private readonly IResponseProvider<TResponse> _responseProvider;
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot277;

        public Slot277SlotStateMachineBehavior(
            ResponseHolder<TResponse> responseHolder, 
            IResponseProvider<TResponse> responseProvider,
            IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _responseProvider = responseProvider;
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Slot;
            yield return StateMachineBehavior.FreeSpins;
        }

        protected override void ConfigureStates(
            IStateMachineBehaviorBuilder builder, 
            ExclusiveState stm)
        {
            // Progression is created here as a response state, while RegularSpin is reached
            // through OnState rather than added, so it has to exist already among the states this
            // behavior builds on.
            builder.AddResponseState("Progression")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            
            builder.OnState("RegularSpin")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(
            IStateMachineBehaviorBuilder builder)
        {
            // The three conditions are fetched by name from the condition provider. IsExtraWin is
            // untyped, so it is wrapped for the response type before being inverted.
            var isRegularSpinCondition =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsRegularSpins");
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var isJackpotsExtraWin =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsExtraWinAfterJackpot");
            
            builder.From("Stop")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "Progression",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isRegularSpinCondition.And(isExtraWin.WrapForResponse<TResponse>().GetInverted())));

            // These two exits evaluate their conditions against _responseProvider, whereas the
            // Stop and ExtraWin transitions use ResponseHolder. The Bonus transition takes its
            // action from the StopToBonus transition of Stop.
            builder.From("Progression")
                .MakeTransitionTo<ConditionalTransition>(
                    "RegularSpin",
                    t => new ConditionalTransition(t, isRegularSpinCondition.ToResponseCondition().WrapWithProvider(_responseProvider)))
                .BuildTransitionTo<ConditionalTransition>(
                    "Bonus",
                    t => new ConditionalTransition(t, new IsBonus<TResponse>().WrapWithProvider(_responseProvider)))
                .TakingActionFromOther<StopToBonus<TResponse>>("Stop");
            
            // For a regular spin the two exits are complementary: with IsExtraWinAfterJackpot true
            // the machine goes to Idle, and otherwise to Progression. When IsRegularSpins is
            // false, neither fires.
            builder.From("ExtraWin")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "Idle",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isRegularSpinCondition.And(isJackpotsExtraWin)))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "Progression",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        isRegularSpinCondition.And(isJackpotsExtraWin.GetInverted())));
        }
    }
}
