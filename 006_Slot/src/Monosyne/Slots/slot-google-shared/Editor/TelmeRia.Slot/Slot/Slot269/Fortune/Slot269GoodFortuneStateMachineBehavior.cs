/*
 * Adds a GoodFortune response state to the game state machine, reached from MakeRequest when the
 * feature spin condition built from the data provider holds. On entry the state posts the current
 * response back to the state machine as a ResponseEvent. From GoodFortune, five transitions lead
 * to Stop, each reusing the action from MakeRequest. The behavior lists Skip as a required
 * behavior.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;

namespace TelmeRia.Slot.Slot.Slot269.Fortune
{
    public class Slot269GoodFortuneStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// This one name is used by the state definition and by both transition setups, so it keeps
        /// them in step.
        /// </summary>
        private const string GoodFortune = "GoodFortune";

        private readonly ISlot269GoodFortuneDataProvider _provider;

        public Slot269GoodFortuneStateMachineBehavior(ResponseHolder<TResponse> responseHolder,
                                                      ISlot269GoodFortuneDataProvider provider) : base(responseHolder)
        {
            _provider = provider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot269Fortune;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            // Declares Skip as the only behavior this one depends on.
            yield return StateMachineBehavior.Skip;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, Monosyne.Fsm.ExclusiveState stm)
        {
            // On entry the held response is posted again as an event, so the transitions leaving
            // GoodFortune receive a response event.
            builder.AddResponseState(GoodFortune)
                .SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // A single condition instance is built per configuration and used by the MakeRequest
            // transition.
            var fortuneCondition = new Slot269FeatureSpinCondition<TResponse>(_provider);

            // Only responses that satisfy the fortune condition are routed from MakeRequest into
            // GoodFortune.
            builder.From("MakeRequest")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(GoodFortune,
                                                                            t
                                                                                => new ConditionalResponseTransition<
                                                                                    TResponse>(t,
                                                                                    ResponseHolder,
                                                                                    fortuneCondition));

            // Five transitions to Stop, one per MakeRequestToStop type. Each takes its action from
            // the MakeRequest state, so leaving GoodFortune runs the action that MakeRequest would
            // run for that route.
            builder.From(GoodFortune)
                .BuildTransitionTo<MakeRequestToStopBeginRespins<TResponse>>("Stop",
                                                                             t
                                                                                 => new MakeRequestToStopBeginRespins<
                                                                                     TResponse>(t, ResponseHolder))
                .TakeActionFromState("MakeRequest").Then()
                .BuildTransitionTo<MakeRequestToStopBeginFreeSpin<TResponse>>("Stop",
                                                                              t
                                                                                  => new MakeRequestToStopBeginFreeSpin
                                                                                      <TResponse>(t, ResponseHolder))
                .TakeActionFromState("MakeRequest").Then()
                .BuildTransitionTo<MakeRequestToStopFreeSpin<TResponse>>("Stop",
                                                                         t => new MakeRequestToStopFreeSpin<TResponse>(
                                                                             t, ResponseHolder))
                .TakeActionFromState("MakeRequest").Then()
                .BuildTransitionTo<MakeRequestToStopRegularSpin<TResponse>>("Stop",
                                                                            t
                                                                                => new MakeRequestToStopRegularSpin<
                                                                                    TResponse>(t, ResponseHolder))
                .TakeActionFromState("MakeRequest").Then()
                .BuildTransitionTo<MakeRequestToStopScatter<TResponse>>("Stop",
                                                                        t => new MakeRequestToStopScatter<TResponse>(t,
                                                                            ResponseHolder))
                .TakeActionFromState("MakeRequest");
        }
    }
}
