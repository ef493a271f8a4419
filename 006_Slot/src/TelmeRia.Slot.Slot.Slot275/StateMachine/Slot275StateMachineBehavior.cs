/*
 * Adds three response states, Jackpot, WildWinLine and ExtraWinLine, each of which sends the
 * response event when entered. Stop tries conditional transitions into them ahead of its refreshed
 * standard exits. The three are chained forward only, from Jackpot to the two later states and
 * from WildWinLine to ExtraWinLine, and each also gets its own copy of the standard stop exits.
 * For example, a free spin with a jackpot icon and an extra line but no wild line goes Stop,
 * Jackpot, ExtraWinLine, then FreeSpin. The behavior lists Base and ExtraWin as required
 * behaviors.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot275.Config;
using TelmeRia.Slot.Slot.Slot275.ExtraWinLine;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot275.StateMachine
{
    /// <summary>
    /// Slot 275's family: a stopped spin goes first to the jackpot (a jackpot icon on the reels), then to the free spins'
    /// wild line and to the extra win line (line 0, out-of-line icons, scatters), and from these on where the stop would have
    /// gone. The Slot275 transition controllers play these transitions (Stop -> Jackpot, Stop -> WildWinLine, Stop -> ExtraWinLine).
    /// </summary>
    public class Slot275StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// Only the Jackpot state id is a local constant; the other two ids come from
        /// Slot275StateMachineStates.
        /// </summary>
        private const string Jackpot = "Jackpot";

        private readonly IConditionProvider _conditionProvider;
        private readonly Slot275IconsConfig _config;

        public Slot275StateMachineBehavior(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder, Slot275IconsConfig config)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
            _config = config;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot275;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // The same three ids, in the same order, are listed again in the loop that adds the
            // exits, so adding a state means changing both arrays.
            foreach (var state in new[] { Jackpot, Slot275StateMachineStates.WildWinLine, Slot275StateMachineStates.ExtraWinLine })
            {
                builder.AddResponseState(state);
                builder.OnState(state).SubscribeOnEntered(() => SendResponseEvent(stm));
            }
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Each condition is built once from the icons config and shared by every transition
            // that tests it, so Stop and the later states ask the same wild line and extra line
            // tests.
            var jackpot = new Slot275JackpotCondition<TResponse>(_config);
            var wildLine = new Slot275WildWinLineCondition<TResponse>(_config);
            var extraLine = new Slot275ExtraWinLineCondition<TResponse>(_config);

            // The three conditional transitions are registered before the Refresh calls on the
            // standard exits. This order is what puts the jackpot and line states ahead of the
            // usual exits.
            builder.From("Stop")
                   .MakeTransitionTo(Jackpot, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, jackpot))
                   .MakeTransitionTo(Slot275StateMachineStates.WildWinLine, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wildLine))
                   .MakeTransitionTo(Slot275StateMachineStates.ExtraWinLine, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, extraLine))
                   .RefreshTransitionTo<StopToExtraWin<TResponse>>("ExtraWin")
                   .RefreshTransitionTo<StopToScatter<TResponse>>("Scatter")
                   .RefreshTransitionTo<StopToBonus<TResponse>>("Bonus")
                   .RefreshTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins")
                   .RefreshTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin")
                   .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins")
                   .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin")
                   .RefreshTransitionTo<StopToImmediatelyStop<TResponse>>("ImmediatelyStop");

            // From Jackpot the machine can move only forward, to WildWinLine or ExtraWinLine, and
            // never back to Jackpot.
            builder.From(Jackpot)
                   .MakeTransitionTo(Slot275StateMachineStates.WildWinLine, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wildLine))
                   .MakeTransitionTo(Slot275StateMachineStates.ExtraWinLine, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, extraLine));
            // WildWinLine's only link among the three states is the one to ExtraWinLine.
            builder.From(Slot275StateMachineStates.WildWinLine)
                   .MakeTransitionTo(Slot275StateMachineStates.ExtraWinLine, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, extraLine));

            // the free spins' recovery shows the free spins panel and background first (Slot275FreeSpinRecoveryTransitionController)
            builder.From("FreeSpinRecovery")
                   .MakeTransitionTo("FreeSpin", t => new FreeSpinRecoveryToFreeSpin<TResponse>(t, ResponseHolder))
                   .RefreshTransitionTo<FreeSpinToMakeRequest>("MakeRequest");

            // From these three states, the ExtraWin exit is given isExtraWin together with a test
            // that the response does not end the free spins.
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var isNotFreeSpinsEnd = new FuncCondition<TResponse, TResponse>((current, previous) => !SpinOutcome.IsFreeSpinsEnd(current));
            // These exits are new transitions, not refreshed ones. Unlike Stop, none of the three
            // states gets an ImmediatelyStop exit.
            foreach (var state in new[] { Jackpot, Slot275StateMachineStates.WildWinLine, Slot275StateMachineStates.ExtraWinLine })
            {
                // For Jackpot and WildWinLine, these exits are added after the forward links
                // above, so the links to the later line states are registered first.
                builder.From(state)
                       .MakeTransitionTo("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, isExtraWin, isNotFreeSpinsEnd))
                       .MakeTransitionTo("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("Bonus", t => new StopToBonus<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("BeginFreeSpins", t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder));
            }
        }
    }
}
