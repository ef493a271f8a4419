/*
 * Configures this slot's game state machine on top of the scatter and rhombus behaviors it
 * requires. After Stop, a spin passes through CharacterAnimation and CashFalls, takes an optional
 * BananaFall, and reaches FinalState. From FinalState it moves into the free spin, scatter,
 * regular spin, end of free spins or extra win states. Every added state sends the response event
 * when entered.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using static TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior;

namespace TelmeRia.Slot.Slot.Slot321.StateMachine
{
    public class Slot321StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly ICondition _isCashFalls;
        private readonly ICondition _isBananaFall;
        private readonly ICondition _extraWinCondition;
        private readonly ICondition _isBeginFreeSpins;

        /// <summary>
        /// Identifies this behavior as the Slot321 machine among the shared behavior kinds.
        /// </summary>
        public override StateMachineBehavior BehaviorType => Slot321StateMachine;

        public Slot321StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _isCashFalls = conditionProvider.GetCondition<ICondition>("IsCashFalls");
            _isBananaFall = conditionProvider.GetCondition<ICondition>("HasBananaFall");
            _extraWinCondition = conditionProvider.GetCondition<ICondition>("IsExtraWin");
            _isBeginFreeSpins = conditionProvider.GetCondition<ICondition>("IsFirstFreeSpins");
        }

        /// <summary>
        /// Both of these behaviors are declared as requirements of this one, so the Scatter state
        /// and the Stop transitions used below come from them.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return ScatterResponseStateMachine;
            yield return RhombusStateMachine;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // AddResponseState creates the states this slot introduces. OnState further down only
            // attaches the entry handler to states that already exist.
            builder.AddResponseState("CashFalls")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("CharacterAnimation")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("BananaFall")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("FinalState")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("ExtraWinState")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("FreeSpinsRetrigger")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("BeginFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("FreeSpin")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // A spin counts as regular only when it is neither a free spin nor the end of free
            // spins. For example, during a free spin IsFreeSpins holds, so regularSpinCondition is
            // false.
            var isRegularState = new IsFreeSpins<TResponse>().Or(new IsFreeSpinsEnd<TResponse>());
            var regularSpinCondition = isRegularState.GetInverted<TResponse, TResponse>();

            // Stop always moves to CharacterAnimation, and CharacterAnimation always moves to
            // CashFalls, whatever the response.
            builder.From("Stop")
                .MakeTransitionTo<AcceptedTransition>("CharacterAnimation",
                    t => new AcceptedTransition(t));

            builder.From("CharacterAnimation")
                .MakeTransitionTo<AcceptedTransition>("CashFalls",
                    t => new AcceptedTransition(t));

            // Exactly one branch is true: BananaFall when the HasBananaFall condition holds,
            // FinalState otherwise.
            builder.From("CashFalls")
                .MakeTransitionTo<ConditionalTransition>("BananaFall", 
                    t => new ConditionalTransition(t, _isBananaFall))
                .MakeTransitionTo<ConditionalTransition>("FinalState",
                    t => new ConditionalTransition(t, _isBananaFall.GetInverted()));

            // The FinalState transition uses an always-true condition. The extra win transition
            // also requires a regular spin together with the IsExtraWin condition.
            builder.From("BananaFall")
                .MakeTransitionTo<ConditionalTransition>("FinalState",
                    t => new ConditionalTransition(t, ConditionExtensions.ToCondition(true)))
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin",
                    t => new StopToExtraWin<TResponse>(t, ResponseHolder, _extraWinCondition, regularSpinCondition));

            // The transitions to free spin, first free spin and scatter are built with the actions
            // of Stop's transitions of the same type, so FinalState continues the way Stop would
            // have.
            builder.From("FinalState")
                .BuildTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins",
                    t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<StopToBeginFreeSpin<TResponse>>("Stop")
                .Then()
                .BuildTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin",
                    t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<StopToFreeSpin<TResponse>>("Stop")
                .Then()
                .BuildTransitionTo<StopToScatter<TResponse>>("Scatter",
                    t => new StopToScatter<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<StopToScatter<TResponse>>("Stop");
            
            // The regular spin transition here is built without taking actions from Stop.
            builder.From("FinalState")
                .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin",
                    t => new StopToRegularSpin<TResponse>(t, ResponseHolder));
            
            builder.From("FinalState")
                .BuildTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins",
                    t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
                .TakingActionFromOther<StopToEndFreeSpin<TResponse>>("Stop");
            
            // The same extra win transition as the one from BananaFall, so a spin without a banana
            // fall can also reach ExtraWin.
            builder.From("FinalState")
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin",
                    t => new StopToExtraWin<TResponse>(t, ResponseHolder, _extraWinCondition, regularSpinCondition));

            // Stop's own response transitions are tried after its character animation, as FinalState takes them over
            builder.From("Stop")
                .RefreshTransitionTo<StopToExtraWin<TResponse>>("ExtraWin")
                .RefreshTransitionTo<StopToScatter<TResponse>>("Scatter")
                .RefreshTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins")
                .RefreshTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin")
                .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins")
                .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin")
                .RefreshTransitionTo<StopToImmediatelyStop<TResponse>>("ImmediatelyStop");
        }
    }
}
