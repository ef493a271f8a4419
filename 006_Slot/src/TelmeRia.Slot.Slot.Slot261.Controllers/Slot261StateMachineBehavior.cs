/*
 * Adds a StickWalkingIcons state to the game state machine. A free spin leaves FreeSpin for
 * StickWalkingIcons when the IsWalkingIconsStick condition holds. On entry that state sends a spin
 * event at once, and its transition to MakeRequest reuses the action that FreeSpin's transition
 * has. Entering Scatter resends the current response as an event. The behavior lists Scatter and
 * ForceStopSpin as required behaviors.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot261.Controllers
{
    public class Slot261StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Scatter;
            yield return StateMachineBehavior.ForceStopSpin;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot261;

        public Slot261StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // The new state has no work of its own: the spin event sent on entry is what moves the
            // machine on to its MakeRequest transition.
            builder.AddState(new ExclusiveState {Id = "StickWalkingIcons"}).SubscribeOnEntered(() => stm.SendEvent(new SpinEvent()));
            builder.OnState("Scatter").SubscribeOnEntered(() => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The condition is looked up by name, so something must register "IsWalkingIconsStick"
            // with the provider before transitions are configured.
            ICondition stickCondition = _conditionProvider.GetCondition<ICondition>("IsWalkingIconsStick");
            
            builder.From("FreeSpin").MakeTransitionTo(
                "StickWalkingIcons", 
                t => new ConditionalTransition(t, stickCondition));
            
            // TakeActionFromState("FreeSpin") gives this transition the action of FreeSpin's own
            // transition to MakeRequest, so the request after sticking is made the same way as a
            // plain free spin's.
            builder.From("StickWalkingIcons").BuildTransitionTo(
                    "MakeRequest", 
                    t => new FreeSpinToMakeRequest(t))
                .TakeActionFromState("FreeSpin");
        }
    }
}
