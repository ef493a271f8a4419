using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;

namespace TelmeRia.Shared.Popups.ExtraWin
{
    /// <summary>
    /// The extra win (big, mega, super win) of the base game: a stopped spin with an extra win (the condition IsExtraWin)
    /// goes to the ExtraWin state first, and from there on where the stop would have gone (scatter, bonus, free spins or
    /// the regular spin's end); a spin whose scatters won free spins goes on to the scatter (its machine shows the extra win
    /// there). The last free spin goes to the end of the free spins first, and from there to the ExtraWin
    /// state (EndOfFreeSpinExtraWinTransition) and on to idle (EndFreeSpinToIdle).
    /// </summary>
    public class ExtraWinStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public ExtraWinStateMachineBehavior(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ExtraWin;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState("ExtraWin");
            builder.OnState("ExtraWin").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            // nor at a spin of the re-spins or one that starts them (the re-spins' extra win behaviour, where the machine has it, goes there), nor at a spin whose scatters won free spins: its machine shows the extra win in the work of its stop to the scatter
            // (377's FreeSpinStartWinLinesAnimationWorker, 361's AnimateScatters to ExtraWin), which pays that spin's win
            var isNotFreeSpinsEnd = new FuncCondition<TResponse, TResponse>((current, previous) => !SpinOutcome.IsFreeSpinsEnd(current) && !SpinOutcome.IsScatter(current)
                && current.ReSpinCount == 0 && (previous == null || previous.ReSpinCount == 0));
            builder.From("Stop")
                   .MakeTransitionTo("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, isExtraWin, isNotFreeSpinsEnd))
                   .RefreshTransitionTo<StopToScatter<TResponse>>("Scatter")
                   .RefreshTransitionTo<StopToBonus<TResponse>>("Bonus")
                   .RefreshTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins")
                   .RefreshTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin")
                   .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins")
                   .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin");
            builder.From("ExtraWin")
                   .MakeTransitionTo("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Bonus", t => new StopToBonus<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("BeginFreeSpins", t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Idle", t => new EndFreeSpinToIdle<TResponse>(t, ResponseHolder));
            builder.From("EndOfFreeSpins")
                   .MakeTransitionTo("ExtraWin", t => new EndOfFreeSpinExtraWinTransition<TResponse>(t, ResponseHolder, isExtraWin))
                   .RefreshTransitionTo<EndFreeSpinToIdle<TResponse>>("Idle");
        }
    }
}
