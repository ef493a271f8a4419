using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot270.StateMachine
{
    /// <summary>
    /// The state machine of 270: after the stop of a spin that is no free spin (a regular one, the one that wins free spins,
    /// the last free spin) its sticky watermarks are stuck (StickIcons, whose exit sends the win message, but the last free
    /// spin's, whose win the free spins' total pays: Slot270FooterEventSenderComponent), then the spin goes on as from the stop (a regular
    /// spin's extra win to ExtraWin first); the Explosion and DeleteWilds states go on
    /// with a spin when entered. The required behaviors are 292's (its copy of 270): guess.
    /// </summary>
    public class Slot270StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public Slot270StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot270;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.MultipleScatters;
            yield return StateMachineBehavior.ProgressiveWatermarks;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState(Slot270GameStateMachineStates.StickIcons)
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddState(new ExclusiveState(0) { Id = Slot270GameStateMachineStates.Explosion })
                .SubscribeOnEntered(() => stm.SendEvent(new SpinEvent()));

            builder.AddState(new ExclusiveState(0) { Id = Slot270GameStateMachineStates.DeleteWilds })
                .SubscribeOnEntered(() => stm.SendEvent(new SpinEvent()));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isRegularSpins = _conditionProvider.GetCondition<ICondition>("IsRegularSpins");
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            builder.From("Stop")
                .MakeTransitionTo<ConditionalTransition>(Slot270GameStateMachineStates.StickIcons,
                    t => new ConditionalTransition(t, isRegularSpins));

            // the stop's own ways to the extra win, the regular spin, the scatter and the free spins' begin and end are tried after the
            // sticking of the icons: a spin that is no free spin (the one that wins them, the last one) sticks its icons too
            builder.From("Stop").RefreshTransitionTo<StopToExtraWin<TResponse>>("ExtraWin")
                .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin")
                .RefreshTransitionTo<StopToScatter<TResponse>>("Scatter")
                .RefreshTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins")
                .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins");

            builder.From(Slot270GameStateMachineStates.StickIcons)
                .MakeTransitionTo("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, isExtraWin,
                    new FuncCondition<TResponse, TResponse>((current, previous) => SpinOutcome.IsRegular(current))))
                .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins", t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder));

            builder.From(Slot270GameStateMachineStates.StickIcons)
                .BuildTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<StopToScatter<TResponse>>("Stop");
        }
    }
}
