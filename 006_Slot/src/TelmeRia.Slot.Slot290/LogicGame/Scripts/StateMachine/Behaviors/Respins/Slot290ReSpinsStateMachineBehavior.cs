/*
 * Adds re-spin states to the shared game state machine, rewires its transitions and needs Base,
 * FreeSpins and BonusSwitch configured. A request that triggers re-spins goes to ReSpinTrigger and
 * then to BeginRespins. From Stop, a re-spin feature response enters ReSpinFeature, which either
 * loops back to MakeRequest or exits to EndOfRespins. At game start, the inherited recovery
 * transitions are replaced by a conditional move into RespinsRecovery, which continues to
 * ReSpinFeature. Each state configured here sends a response event on entry.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot290.StateMachine
{
    public class Slot290ReSpinsStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpins;

        public Slot290ReSpinsStateMachineBehavior(
            ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider) :
            base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.FreeSpins;
            yield return StateMachineBehavior.BonusSwitch;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // ReSpinTrigger is built here as a StopState on the response holder, unlike
            // ReSpinFeature, which is a response state.
            builder.AddState(new StopState<TResponse>(stm, "ReSpinTrigger", ResponseHolder))
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState("ReSpinFeature")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("RespinsRecovery")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("BeginRespins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("EndOfRespins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The three conditions are resolved by name once, during configuration.
            var reSpinsTriggerCondition =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpinsTriggered");
            var reSpinFeatureCondition =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpinFeature");
            var reSpinRecoveryCondition =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpinsRecovery");

            // The trigger check is added to MakeRequest next to the two refreshed transitions to
            // Stop.
            builder.From("MakeRequest")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "ReSpinTrigger", s =>
                        new ConditionalResponseTransition<TResponse>(s, ResponseHolder, reSpinsTriggerCondition))
                .RefreshTransitionTo<MakeRequestToStopBeginRespins<TResponse>>("Stop")
                // the answer that ends the re-spins is stopped by the re-spin stop (MakeRequestToEndRespins), not the regular one
                .RefreshTransitionTo<MakeRequestToStopRegularSpin<TResponse>>("Stop");

            // StopToBeginRespins takes the held response to leave ReSpinTrigger.
            builder.From("ReSpinTrigger")
                .MakeTransitionTo<StopToBeginRespins<TResponse>>(
                    "BeginRespins", t => new StopToBeginRespins<TResponse>(t, ResponseHolder));

            builder.From("Stop")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "ReSpinFeature", t =>
                        new ConditionalResponseTransition<TResponse>(t, ResponseHolder, reSpinFeatureCondition));

            // Recovery uses the same feature condition as Stop, so a restored game enters
            // ReSpinFeature under the same test as a stopped spin.
            builder.From("RespinsRecovery")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "ReSpinFeature", t =>
                        new ConditionalResponseTransition<TResponse>(t, ResponseHolder, reSpinFeatureCondition));

            // The loop back to MakeRequest reuses the action of the Respins state. Then() returns
            // to ReSpinFeature to add the exit to EndOfRespins, whose transition gets null as its
            // last argument.
            builder.From("ReSpinFeature")
                .BuildTransitionTo<RespinsToMakeRequest>(
                    "MakeRequest", t => new RespinsToMakeRequest(t))
                .TakeActionFromState(
                    "Respins")
                .Then()
                .MakeTransitionTo<StopToEndRespins<TResponse>>(
                    "EndOfRespins", t => new StopToEndRespins<TResponse>(t, ResponseHolder, null));

            // Both inherited recovery transitions from InitGame are removed, including the one to
            // BonusRecovery. After that, only reSpinRecoveryCondition decides entry into
            // RespinsRecovery.
            builder.From("InitGame")
                .RemoveTransitionTo<InitToBonusRecovery<TResponse>>("BonusRecovery")
                .RemoveTransitionTo<InitToRespinsRecovery<TResponse>>("RespinsRecovery")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "RespinsRecovery", t =>
                        new ConditionalResponseTransition<TResponse>(t, ResponseHolder, reSpinRecoveryCondition));
            // InitToBonusRecovery is used for the RespinsRecovery-to-ReSpinFeature step, with its
            // action taken from the ConditionalResponseTransition that leads to Stop.
            builder.From("RespinsRecovery")
                .BuildTransitionTo<InitToBonusRecovery<TResponse>>(
                    "ReSpinFeature", t => new InitToBonusRecovery<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<ConditionalResponseTransition<TResponse>>("Stop");
            // The free-spin recovery transition from InitGame is refreshed after the removals
            // above.
            builder.From("InitGame")
                .RefreshTransitionTo<InitToFreeSpinRecovery<TResponse>>("FreeSpinRecovery");
        }
    }
}
