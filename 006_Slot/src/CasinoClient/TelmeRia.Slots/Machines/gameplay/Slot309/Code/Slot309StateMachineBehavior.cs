/*
 * Extends the game state machine for this slot on top of the Skippable and NativeFreespins
 * behaviors. It adds a DeleteWilds state and a SuperFreeSpinsStart state, and each sends a
 * SpinEvent as soon as it is entered. It makes the Scatter and EndOfFreeSpins states send the
 * response event on entry. It also adds a path from Idle through DeleteWilds to MakeRequest,
 * guarded by the ProgressCompleted condition.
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

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Класс конфигурации машины состояний для 309
    /// </summary>
    public class Slot309StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        
        /// <summary>
        /// The response holder goes to the base class. The condition provider is kept for the
        /// ProgressCompleted lookup in ConfigureTransitions.
        /// </summary>
        public Slot309StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) 
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot309;

        /// <summary>
        /// Получить обязательное для базового поведения
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Skippable;
            yield return StateMachineBehavior.NativeFreespins;
        }

        /// <summary>
        /// Конфигурация состояний
        /// </summary>
        /// <param name="builder">Конфигуратор</param>
        /// <param name="stm">Машина состояний игры</param>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            var deleteWilds = new ExclusiveState(0)
            {
                Id = "DeleteWilds"
            };

            var superFreeSpinsStart = new ExclusiveState(0)
            {
                Id = "SuperFreeSpinsStart",
            };

            // Because each of the two new states sends a SpinEvent on entry, neither of them waits
            // for input. Each one is left at once through whatever transition reacts to that
            // event.
            builder.AddState(deleteWilds)
                .SubscribeOnEntered(() => { stm.SendEvent(new SpinEvent()); });

            builder.AddState(superFreeSpinsStart)
                .SubscribeOnEntered(() => { stm.SendEvent(new SpinEvent()); });

            builder.OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }
        
        /// <summary>
        /// Конфигурация переходов между состояниями
        /// </summary>
        /// <param name="builder">Конфигуратор</param>
        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The condition is fetched once here and given to the Idle transition. From Idle, the
            // conditional transition leads to DeleteWilds when ProgressCompleted is satisfied.
            // From DeleteWilds, an IdleToMakeRequest transition leads to MakeRequest and takes its
            // action from Idle, so the spin after the wilds are deleted makes its request the same
            // way as a spin from Idle.
            var deleteWildsCondition = _conditionProvider
                .GetCondition<ICondition>("ProgressCompleted");

            // Делаем делет
            builder.From("Idle")
                .MakeTransitionTo<ConditionalTransition>("DeleteWilds",
                    t => new ConditionalTransition(t, deleteWildsCondition));

            // Спин после делет
            builder.From("DeleteWilds")
                .BuildTransitionTo<IdleToMakeRequest>("MakeRequest",
                    t => new IdleToMakeRequest(t))
                .TakeActionFromState("Idle");
        }
    }
}
