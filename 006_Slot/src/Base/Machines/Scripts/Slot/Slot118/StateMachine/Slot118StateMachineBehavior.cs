/*
 * Adds two response states, SwitchEngine and CompleteMiniSlots, and wires the game's transitions
 * into and out of them. SwitchEngine is entered from RegularSpin, InitGame, FreeSpinRecovery,
 * FreeSpin, Scatter and CompleteMiniSlots, and it exits to Idle, EndOfFreeSpins or MakeRequest.
 * Stop leads into CompleteMiniSlots. Every transition except the CompleteMiniSlots exit and the
 * MakeRequest exit gets the same game zone manager, so their tests can read its engine flags along
 * with the response.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot118.Transitions;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot118.StateMachine
{
    internal class Slot118StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// The single instance passed to every zone-aware transition, and the same object whose
        /// Response the spin requestor decorator sets.
        /// </summary>
        private readonly Slot118GameZoneManager _gameZoneManager;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot118;

        public Slot118StateMachineBehavior(ResponseHolder<TResponse> responseHolder, Slot118GameZoneManager gameZoneManager) : base(responseHolder)
        {
            _gameZoneManager = gameZoneManager;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            // Only the two Slot118 states are added in ConfigureStates. The string-named states
            // used below, such as "RegularSpin", "Stop" and "Idle", must therefore be registered
            // elsewhere.
            yield return StateMachineBehavior.Simple;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState(Slot118StateMachineStates.SwitchEngine);
            builder.AddResponseState(Slot118StateMachineStates.CompleteMiniSlots);
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("RegularSpin")
                .MakeTransitionTo(Slot118StateMachineStates.SwitchEngine, t =>
                    new Slot118IdleToSwitchEngine<TResponse>(t, ResponseHolder, _gameZoneManager));
            builder.From("InitGame")
                .MakeTransitionTo(Slot118StateMachineStates.SwitchEngine, t =>
                    new Slot118InitToSwitchEngine<TResponse>(t,  ResponseHolder, _gameZoneManager));
            builder.From("FreeSpinRecovery").MakeTransitionTo(Slot118StateMachineStates.SwitchEngine,
                t => new Slot118FreeSpinRecoveryToSwitchEngine<TResponse>(t, ResponseHolder, _gameZoneManager));
            // SwitchEngine has three exits. Any response that passes the EndOfFreeSpins test also
            // passes the Idle test, because both require WillMainEngineBeActivated.
            builder.From(Slot118StateMachineStates.SwitchEngine).MakeTransitionTo("Idle",
                t => new Slot118SwitchEngineToIdle<TResponse>(t, ResponseHolder, _gameZoneManager)).MakeTransitionTo(
                "EndOfFreeSpins",
                t => new Slot118SwitchEngineToEndOfFreeSpins<TResponse>(t, ResponseHolder, _gameZoneManager)).MakeTransitionTo(
                "MakeRequest", t => new Slot118SwitchEngineToMakeRequest<TResponse>(t, ResponseHolder));
            builder.From("FreeSpin").MakeTransitionTo(Slot118StateMachineStates.SwitchEngine,
                t => new Slot118FreeSpinToSwitchEngine<TResponse>(t, ResponseHolder, _gameZoneManager));
            builder.From("Scatter").MakeTransitionTo(Slot118StateMachineStates.SwitchEngine,
                t => new Slot118ScatterToSwitchEngine<TResponse>(t, ResponseHolder, _gameZoneManager));
            // Stop enters CompleteMiniSlots only under the zone and free-spin test of
            // Slot118StopToCompleteMiniSlots. The way out to SwitchEngine has no conditions.
            builder.From("Stop").MakeTransitionTo(Slot118StateMachineStates.CompleteMiniSlots,
                t => new Slot118StopToCompleteMiniSlots<TResponse>(t, ResponseHolder, _gameZoneManager));
            builder.From(Slot118StateMachineStates.CompleteMiniSlots).MakeTransitionTo(Slot118StateMachineStates.SwitchEngine,
                t => new Slot118CompleteMiniSlotsToSwitchEngine<TResponse>(t, ResponseHolder));
        }
    }
}
