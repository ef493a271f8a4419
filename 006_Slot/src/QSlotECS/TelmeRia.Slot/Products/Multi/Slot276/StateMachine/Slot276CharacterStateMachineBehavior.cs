/*
 * Adds one character feature to the game state machine, taking every state and condition name from
 * the injected name convention so the same class can serve each character. Play runs from FreeSpin
 * to the Begin state, which at once sends a SpinEvent. It then goes through MakeRequest to the
 * character response state, then to Stop and the End state, and from there on to FreeSpin,
 * EndOfFreeSpins, Scatter or ExtraWin. The FreeSpin, MakeRequest and Stop states are referred to
 * by name and are not added here.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;
using ISlot276CharacterNameConvention = TelmeRia.Slot.Slot.Slot276.StateMachine.ISlot276CharacterNameConvention;

namespace TelmeRia.Slot.Slot.Slot276.StateMachine
{
    public class Slot276CharacterStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ISlot276CharacterNameConvention _characterNameConvention;

        public Slot276CharacterStateMachineBehavior(ResponseHolder<TResponse> responseHolder,
            IConditionProvider conditionProvider,
            ISlot276CharacterNameConvention characterNameConvention) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
            _characterNameConvention = characterNameConvention;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.MultipleFeatureBaseGame;

        /// <summary>
        /// Declares Base and FreeSpin as prerequisites, since the transitions below attach to
        /// states with names such as FreeSpin, MakeRequest, Stop, Scatter and EndOfFreeSpins that
        /// this class does not add.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.FreeSpin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // The Begin state is a plain ExclusiveState, not a response state: on entry it sends a
            // SpinEvent itself, so the machine moves on towards MakeRequest without waiting for a
            // server response.
            builder.AddState(new ExclusiveState
            {
                Id = _characterNameConvention.BeginCharacterState
            }).SubscribeOnEntered(() => stm.SendEvent(new SpinEvent()));

            // The character and End states are response states; on entry each forwards the held
            // response as an event through SendResponseEvent.
            builder.AddResponseState(_characterNameConvention.CharacterState)
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.AddResponseState(_characterNameConvention.EndCharacterState)
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // A plain ICondition rather than a response condition, because it is checked when
            // leaving FreeSpin, before a request for this spin has been made.
            var isBeginCharacter = _conditionProvider.GetCondition<ICondition>(_characterNameConvention.IsBeginCharacter);
            builder
                .From("FreeSpin")
                .MakeTransitionTo<ConditionalTransition>(_characterNameConvention.BeginCharacterState, t => new ConditionalTransition(t, isBeginCharacter));

            // Leaving Begin uses the same FreeSpinToMakeRequest transition type as an ordinary
            // free spin, with its action taken from the FreeSpin state.
            builder.From(_characterNameConvention.BeginCharacterState)
                .BuildTransitionTo<FreeSpinToMakeRequest>("MakeRequest", t => new FreeSpinToMakeRequest(t)).TakeActionFromState("FreeSpin");

            // The same response condition guards both MakeRequest to the character state and Stop
            // to the End state, so the End state is entered only when this check holds on the held
            // response.
            var isCharacter = _conditionProvider.GetCondition<IResponseCondition<TResponse>>(_characterNameConvention.IsCharacter);
            builder
                .From("MakeRequest")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(_characterNameConvention.CharacterState, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isCharacter));

            // The character state has two ways to Stop, one built as a free-spin stop and one as a
            // scatter stop, and both take their action from MakeRequest.
            builder
                .From(_characterNameConvention.CharacterState)
                .BuildTransitionTo<MakeRequestToStopFreeSpin<TResponse>>("Stop", t => new MakeRequestToStopFreeSpin<TResponse>(t, ResponseHolder)).TakeActionFromState("MakeRequest")
                .Then()
                .BuildTransitionTo<MakeRequestToStopScatter<TResponse>>("Stop", t => new MakeRequestToStopScatter<TResponse>(t, ResponseHolder)).TakeActionFromState("MakeRequest");

            builder
                .From("Stop")
                .BuildTransitionTo<ConditionalResponseTransition<TResponse>>(_characterNameConvention.EndCharacterState, t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isCharacter));

            // ExtraWin from the End state needs both the general IsExtraWin condition and the
            // convention's IsFeatureSpinOrFreeSpinStart response condition, which is passed where
            // the progressive behavior passes its inverted regular-spin check.
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
            var isExtraWinMultipleFeature = _conditionProvider.GetCondition<IResponseCondition<TResponse>>(_characterNameConvention.IsExtraWinMultipleFeature);
            builder.From(_characterNameConvention.EndCharacterState)
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder, null))
                .BuildTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder)).TakeActionFromState("Stop")
                .Then().MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin",
                t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, isExtraWinMultipleFeature));
        }
    }
}
