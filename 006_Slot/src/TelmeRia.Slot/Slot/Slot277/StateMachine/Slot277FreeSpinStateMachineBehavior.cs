/*
 * Adds free spin states and transitions on top of the base behavior, which GetRequiredBehavior
 * demands. Each state added here is a response state that sends the response event on entry. From
 * Stop, a qualifying response goes to UpdateFreeSpins. From there it moves to FreeSpin (with a
 * spin posted), EndOfSuperFreeSpins or EndOfFreeSpins. BeginFreeSpins runs through ResetFreeSpins,
 * which enters at most one type state before MakeRequest.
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

namespace TelmeRia.Slot.Slot.Slot277.StateMachine
{
    /// <summary>
    /// Slot 277's free spins: a free spin's answer passes UpdateFreeSpins (the top panel's amount, the fake reels), which
    /// goes on to the next free spin, to the end of the free spins or to the end of the super free spins; the free spins
    /// begin through ResetFreeSpins and the state of their type (boxes, spins, wilds, wins) before the first request.
    /// </summary>
    public class Slot277FreeSpinStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        /// <summary>
        /// TypeStates and TypeConditions are parallel arrays: the state at index i is entered only
        /// when the condition at index i holds. Both arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] TypeStates = { "BoxesFreeSpins", "SpinsFreeSpins", "WildsFreeSpins", "WinsFreeSpins" };
        private static readonly string[] TypeConditions =
        {
            Slot277ConditionConstants.IsBoxesFreeSpins, Slot277ConditionConstants.IsSpinsFreeSpins,
            Slot277ConditionConstants.IsWildsFreeSpins, Slot277ConditionConstants.IsWinsFreeSpins
        };

        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.FreeSpins;

        public Slot277FreeSpinStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Copies the four type states and appends three more, so seven response states are
            // registered.
            var states = new List<string>(TypeStates) { "UpdateFreeSpins", "ResetFreeSpins", "EndOfSuperFreeSpins" };
            foreach (var state in states)
            {
                builder.AddResponseState(state);
                builder.OnState(state).SubscribeOnEntered(() => SendResponseEvent(stm));
            }
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Resolved once while transitions are built, so the provider must already have
            // IsEndOfSuperFreeSpins when ConfigureTransitions runs.
            var isEndOfSuperFreeSpins =
                _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>(Slot277ConditionConstants.IsEndOfSuperFreeSpins);

            // && binds tighter than ||, so the test reads (HasFreeSpins and not IsFreeSpinsBegin)
            // or IsFreeSpinsEnd, on top of not scatter and not bonus. For example, the first
            // response that carries free spins fails the test because IsFreeSpinsBegin is true. A
            // later free spin response passes, and so does the response that ends the free spins.
            builder.From("Stop")
                .MakeTransitionTo("UpdateFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                    new ResponseFuncCondition<TResponse>((current, previous) =>
                        !SpinOutcome.IsScatter(current) && !SpinOutcome.IsBonus(current) &&
                        (SpinOutcome.HasFreeSpins(current) && !SpinOutcome.IsFreeSpinsBegin(current, previous) || SpinOutcome.IsFreeSpinsEnd(current)))))
                .RefreshTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin")
                .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins");

            // Leaving UpdateFreeSpins: if free spins remain, the next state is FreeSpin and a spin
            // is posted. If not, the super free spins end condition decides on
            // EndOfSuperFreeSpins. The EndOfFreeSpins transition carries no extra condition of its
            // own.
            builder.From("UpdateFreeSpins")
                .MakeTransitionTo("FreeSpin", t => PostingSpin(new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                    new ResponseFuncCondition<TResponse>((current, previous) => SpinOutcome.HasFreeSpins(current)))))
                .MakeTransitionTo("EndOfSuperFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isEndOfSuperFreeSpins))
                .MakeTransitionTo("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder));

            // The super free spins ending goes straight to Idle.
            builder.From("EndOfSuperFreeSpins").MakeTransitionTo("Idle", t => new EndFreeSpinToIdle<TResponse>(t, ResponseHolder));

            var begin = builder.From("BeginFreeSpins");
            begin.MakeTransitionTo("ResetFreeSpins", t => new FreeSpinToMakeRequest(t));
            begin.RefreshTransitionTo<FreeSpinToMakeRequest>("MakeRequest");

            var reset = builder.From("ResetFreeSpins");
            // The condition is declared inside the loop body, so each lambda captures its own
            // copy. If the lambda used TypeConditions[i] instead, every lambda would share the
            // loop's i and see 4 when fired, which is past the end of the array.
            for (var i = 0; i < TypeStates.Length; i++)
            {
                var condition = _conditionProvider.GetCondition<ICondition>(TypeConditions[i]);
                reset.MakeTransitionTo(TypeStates[i], t => new ConditionalTransition(t, condition));
                builder.From(TypeStates[i]).MakeTransitionTo("MakeRequest", t => new AcceptedTransition(t));
            }
            // This transition carries no condition and goes straight to MakeRequest. It provides a
            // path from ResetFreeSpins when none of the type conditions holds.
            reset.MakeTransitionTo("MakeRequest", t => new AcceptedTransition(t));
        }

        // The transition posts the next spin as its target is entered, as the base transitions into FreeSpin do.
        private static T PostingSpin<T>(T transition) where T : AbstractTransition
        {
            // Post removes itself before sending, so each firing posts exactly one SpinEvent on
            // the next entry into the target.
            void Post()
            {
                transition.Target.Entered -= Post;
                transition.Target.Root.SendEvent(new SpinEvent());
            }
            // The handler is attached only when this transition fires. Entering FreeSpin through
            // any other transition therefore posts nothing extra from here.
            transition.Fired += () => transition.Target.Entered += Post;
            return transition;
        }
    }
}
