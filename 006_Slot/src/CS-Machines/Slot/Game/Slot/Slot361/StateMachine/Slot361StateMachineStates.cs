/*
 * Adds an AnimateScatters stage to the slot state machine, placed between Stop and the usual
 * outcomes of a spin. Stop always moves into AnimateScatters. From there the machine branches to
 * regular spin, scatter, extra win, free spin or end of free spins, using the transitions built
 * with the shared response holder. The behaviour declares the GoldenDaysBase and Base behaviours
 * as required. Both the existing Scatter state and the new state send a response event when they
 * are entered.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Slot.Slot361.Services;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.StateMachine
{
    public class Slot361SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot361;

        public Slot361SlotStateMachineBehavior(
            ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The behaviours this one declares as required.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.GoldenDaysBase;
            yield return StateMachineBehavior.Base;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // Hooks the existing Scatter state so that entering it also sends the response event.
            builder.OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState(Slot361StateMachineStates.AnimateScatters)
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The extra-win branch needs both the provider's IsExtraWin condition and baseGame.
            // baseGame is true only when the response is neither a free spin nor the end of free
            // spins.
            var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            ICondition<SpinResponse, SpinResponse> baseGame = new IsFreeSpins<SpinResponse>()
                .Or(new IsFreeSpinsEnd<SpinResponse>()).GetInverted();

            // Stop always leads into AnimateScatters, and every outcome branch then leaves from
            // AnimateScatters instead of from Stop.
            builder.From("Stop").MakeTransitionTo<AcceptedTransition>(Slot361StateMachineStates.AnimateScatters, t => new(t, null));
            builder.From(Slot361StateMachineStates.AnimateScatters).MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin", t => new(t, ResponseHolder));
            // The scatter branch from AnimateScatters takes its action from the StopToScatter
            // transition that leaves from Stop.
            builder.From(Slot361StateMachineStates.AnimateScatters).BuildTransitionTo<StopToScatter<TResponse>>("Scatter", t => new(t, ResponseHolder)).TakingActionFromOther<StopToScatter<SpinResponse>>("Stop");
            builder.From(Slot361StateMachineStates.AnimateScatters).MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new(t, ResponseHolder, isExtraWin, (ICondition<TResponse, TResponse>)baseGame));
            // ExtraWin continues into BeginFreeSpins.
            builder.From("ExtraWin").MakeTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins", t => new(t, ResponseHolder));
            // Two branches are chained here from AnimateScatters: FreeSpin and EndOfFreeSpins.
            builder.From(Slot361StateMachineStates.AnimateScatters).MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new(t, ResponseHolder)).MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new(t, ResponseHolder, null));

            builder.From("Stop").RefreshTransitionTo<StopToImmediatelyStop<TResponse>>("ImmediatelyStop");
        }
    }

    public class Slot361StateMachineStates
    {
        public const string AnimateScatters = "AnimateScatters";
    }
}
