/*
 * Base for this game's response transitions that need the zone manager. It stores the manager for
 * the derived ResponseEventTest overrides, which combine its engine flags with the response.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot118.Transitions
{
    internal abstract class Slot118ResponseTransition<TResponse> : ResponseTransition<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// Subclasses read this directly. The state machine behavior passes each of them the same
        /// instance.
        /// </summary>
        protected readonly Slot118GameZoneManager _gameZoneManager;

        protected Slot118ResponseTransition(AbstractState targetState, ResponseHolder<TResponse> responseHolder, Slot118GameZoneManager gameZoneManager) : base(targetState, responseHolder)
        {
            _gameZoneManager = gameZoneManager;
        }
    }
}
