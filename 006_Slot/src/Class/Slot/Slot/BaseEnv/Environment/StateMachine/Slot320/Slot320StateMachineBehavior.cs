/*
 * Adjusts the generic game state machine for this game. It relies on the Base, FreeSpin, Scatter,
 * Respins and Cps behaviors, because it refers to states it never adds itself, such as InitGame,
 * Stop and EndOfRespins. It adds a ScatterFromReSpins state, so the end of respins leads to free
 * spins through its own scatter state instead of the shared Scatter state. It also swaps the Stop
 * to EndOfRespins transition for one that checks a named custom condition.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot320.StateMachine
{
    class Slot320StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType { get; } = TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior.Slot320;

        public Slot320StateMachineBehavior( IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior.Base;
            yield return TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior.FreeSpin;
            yield return TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior.Scatter;
            yield return TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior.Respins;
            yield return TelmeRia.Core.BaseGame.GenericStateMachine.StateMachineBehavior.Cps;
        }

        /// <summary>
        /// AddResponseState creates the new ScatterFromReSpins state, while OnState hooks the
        /// existing EndOfFreeSpins state. Entering either one sends a response event to the
        /// machine.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState("ScatterFromReSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));

            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // The condition is looked up by name once, at configuration time, and the same
            // instance is handed to the Stop transition below.
            var customEndOfRsCondition = _conditionProvider.GetCondition<ICondition>("CustomEndOfRsCondition");
            
            builder.From("InitGame")
                .MakeTransitionTo<Slot252InitToRespinsRecoveryTransition<TResponse>>("RespinsRecovery", t => 
                    new Slot252InitToRespinsRecoveryTransition<TResponse>(t, ResponseHolder));


            
            // The existing transition to Scatter is removed, and the same transition type is added
            // toward ScatterFromReSpins. A second transition from EndOfRespins to BeginRespins is
            // added alongside it.
            builder.From("EndOfRespins")
                .RemoveTransitionTo<EndRespinsToScatter<TResponse>>("Scatter")
                .MakeTransitionTo<EndRespinsToScatter<TResponse>>("ScatterFromReSpins",
                    t => new EndRespinsToScatter<TResponse>(t, ResponseHolder))
                
                .MakeTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins",
                    t => new StopToBeginRespins<TResponse>(t, ResponseHolder));

            // Completes the new path: EndOfRespins goes to ScatterFromReSpins, which goes to
            // FreeSpin.
            builder.From("ScatterFromReSpins")
                .MakeTransitionTo<ScatterToFreeSpin<TResponse>>("FreeSpin", 
                    t=> new ScatterToFreeSpin<TResponse>(t, ResponseHolder));
            
            // Removing before re-adding to the same target leaves only the version built with the
            // custom condition.
            builder.From("Stop")
                .RemoveTransitionTo<StopToEndRespins<TResponse>>("EndOfRespins")
                .MakeTransitionTo<StopToEndRespins<TResponse>>("EndOfRespins",
                    t => new StopToEndRespins<TResponse>(t, ResponseHolder, customEndOfRsCondition));
        }
    }
}
