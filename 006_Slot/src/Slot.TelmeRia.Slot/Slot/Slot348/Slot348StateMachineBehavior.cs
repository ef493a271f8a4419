/*
 * Wires the Slot348 game rules into the shared spin state machine, which is driven by
 * SpinResponse. The constructor reads named conditions from the condition provider and keeps the
 * provider for more lookups later. ConfigureStates adds or hooks states whose entry handlers push
 * the game forward by sending an event to the machine. ConfigureTransitions then links those
 * states: after Stop, the StickFrames step fans out to regular spin, scatter, free spins, extra
 * win or respins. Another branch from Stop runs AnimateWanderingWild, then goes on to free spins,
 * respins or the end of free spins.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot348
{
    public class Slot348StateMachineBehavior : StateMachineBehaviorBase<SpinResponse>
    {
        /// <summary>
        /// Kept so ConfigureTransitions can look up more conditions after the constructor has run.
        /// </summary>
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Holds the "IsBaseGameWithTriggers" condition, which gates the Stop to StickFrames
        /// transition.
        /// </summary>
        private readonly ICondition _isRegularSpins;
        private readonly ICondition _isAnimateWalkingIcons;
        private readonly ICondition _stickCondition;

        public Slot348StateMachineBehavior(TelmeRia.Core.BaseGame.GameStateMachine.ResponseHolder<SpinResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            // Conditions are looked up by string name, so each name must match one the provider
            // has registered.
            _isRegularSpins = conditionProvider.GetCondition<ICondition>("IsBaseGameWithTriggers");
            _isAnimateWalkingIcons = conditionProvider.GetCondition<ICondition>("IsAnimateWalkingIcons");
            _stickCondition = conditionProvider.GetCondition<ICondition>("IsWalkingIconsStick");
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot348Behavior;

        /// <summary>
        /// Declares the behaviors this one depends on: respins, frame extra payouts and wander-wild
        /// animation on free spins.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.RespinsSlot;
            yield return StateMachineBehavior.FrameExtraPayouts;
            yield return StateMachineBehavior.FreeSpinAnimateWanderWilds;
        }


        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Scatter and EndOfFreeSpins already exist; OnState only adds an entry handler that
            // sends the response event, so the machine moves on at once.
            builder.OnState("Scatter").SubscribeOnEntered(() =>
            {
                SendResponseEvent(stm);
            });

            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() =>
            {
                SendResponseEvent(stm);
            });

            // StickFrames and AnimateWanderingWild are new states that forward the current
            // response on entry, so their outgoing transitions can test it.
            builder.AddResponseState("StickFrames").SubscribeOnEntered(() =>
            {
                SendResponseEvent(stm);
            });

            builder.AddResponseState("AnimateWanderingWild").SubscribeOnEntered(() =>
            {
                SendResponseEvent(stm);
            });

            // This state sends a SpinEvent on entry, not a response event, so its exit to
            // MakeRequest is driven by a new spin.
            var stickWalkingIcons = new ExclusiveState { Id = "StickWalkingIcons" };
            builder.AddState(stickWalkingIcons)
                .SubscribeOnEntered(() =>
                {
                    stm.SendEvent(new SpinEvent());
                });
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            // Matches while free spins are running or on the spin that ends them.
            var fsCondition = new IsFreeSpins<SpinResponse>().Or(new IsFreeSpinsEnd<SpinResponse>());
            var startFreeSpin = _conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>(Slot348ConditionConstants.IsRegularSpinWithRsStart);
            // Example: during free spins fsCondition is true, so its inverse is false and baseGame
            // holds only if IsRegularSpinWithRsStart is true. In the base game, fsCondition is
            // false, so baseGame is true.
            var baseGame = fsCondition.GetInverted().Or(startFreeSpin);

            var startReSpinsNoWin = _conditionProvider.GetCondition<ICondition>(Slot348ConditionConstants.BeginRsNoExtraWin);

            // This branch runs only when the "IsBaseGameWithTriggers" condition holds. Its only
            // exits are the StickFrames transitions below.
            builder.From("Stop")
                .MakeTransitionTo<ConditionalTransition>("StickFrames", t => new ConditionalTransition(t, _isRegularSpins));

            builder.From("StickFrames")
                .MakeTransitionTo<StopToRegularSpin<SpinResponse>>("RegularSpin", t => new StopToRegularSpin<SpinResponse>(t, ResponseHolder));

            // The Scatter and BeginFreeSpins exits reuse the action of the matching transition out
            // of Stop, because StickFrames now sits between Stop and those states.
            builder.From("StickFrames")
                .BuildTransitionTo<StopToScatter<SpinResponse>>("Scatter", t => new StopToScatter<SpinResponse>(t, ResponseHolder))
                .TakingActionFromOther<StopToScatter<SpinResponse>>("Stop");

            builder.From("StickFrames")
            .BuildTransitionTo<StopToBeginFreeSpin<SpinResponse>>("BeginFreeSpins", t => new StopToBeginFreeSpin<SpinResponse>(t, ResponseHolder))
            .TakingActionFromOther<StopToBeginFreeSpin<SpinResponse>>("Stop");

            // The ExtraWin exit gets both the "IsExtraWin" condition and the baseGame condition
            // built above.
            builder.From("StickFrames")
                .MakeTransitionTo<StopToExtraWin<SpinResponse>>("ExtraWin", t => new StopToExtraWin<SpinResponse>(t, ResponseHolder, extraWinCondition, baseGame));

            builder.From("ExtraWin")
                .MakeTransitionTo<StopToBeginFreeSpin<SpinResponse>>("BeginFreeSpins", t => new StopToBeginFreeSpin<SpinResponse>(t, ResponseHolder));

            // Respins can start straight from StickFrames only under "BeginRsNoExtraWin"; an
            // extra-win path reaches free spins through ExtraWin instead.
            builder.From("StickFrames")
               .MakeTransitionTo<ConditionalTransition>("BeginRespins", t => new ConditionalTransition(t, startReSpinsNoWin));

            // A second conditional exit from Stop, taken when the "IsAnimateWalkingIcons"
            // condition holds.
            builder.From("Stop")
                .MakeTransitionTo<ConditionalTransition>("AnimateWanderingWild", t => new ConditionalTransition(t, _isAnimateWalkingIcons));

            builder.From("AnimateWanderingWild")
              .MakeTransitionTo<StopToFreeSpin<SpinResponse>>("FreeSpin", t => new StopToFreeSpin<SpinResponse>(t, ResponseHolder))
              .MakeTransitionTo<RespinsSlot.Transitions.StopToBeginRespins<SpinResponse>>("BeginRespins", t => new StopToBeginRespins<SpinResponse>(t, ResponseHolder))
              .MakeTransitionTo<StopToEndFreeSpin<SpinResponse>>("EndOfFreeSpins", t => new StopToEndFreeSpin<SpinResponse>(t, ResponseHolder, null));

            // On a free spin where the "IsWalkingIconsStick" condition holds, the machine goes
            // through StickWalkingIcons before the next request.
            builder.From("FreeSpin")
              .MakeTransitionTo<ConditionalTransition>("StickWalkingIcons", t => new ConditionalTransition(t, _stickCondition));

            // The MakeRequest step borrows the action of the FreeSpin state, so the request is
            // built the same way as on a plain free spin.
            builder.From("StickWalkingIcons")
                .BuildTransitionTo<FreeSpinToMakeRequest>("MakeRequest", t => new FreeSpinToMakeRequest(t))
                .TakeActionFromState("FreeSpin");

            // The ImmediatelyStop exit from Stop is set up with RefreshTransitionTo and its
            // default transition type, with no extra condition.
            builder.From("Stop")
                .RefreshTransitionTo<StopToImmediatelyStop<SpinResponse>>("ImmediatelyStop");
        }
    }
}
