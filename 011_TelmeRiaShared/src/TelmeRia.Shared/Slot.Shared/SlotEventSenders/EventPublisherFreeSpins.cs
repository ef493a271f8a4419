/*
 * Exposes the state machine's FreeSpin-to-MakeRequest transition as a plain event with no storage
 * of its own. Adding or removing a handler goes straight to that transition's Triggered event,
 * which is fetched from the state machine on each call, so removal needs the same delegate
 * instance.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Events;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    /// <summary>Passes on the free spins transitions of the game state machine.</summary>
    public class EventPublisherFreeSpins : IEventPublisherFreeSpins
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public EventPublisherFreeSpins(IGameStateMachine<SpinResponse> stateMachine)
        {
            _stateMachine = stateMachine;
        }

        public event Action<Event> OnFreeSpinToMakeRequest
        {
            add => _stateMachine.GetFreeSpinToMakeRequest().Triggered += value;
            remove => _stateMachine.GetFreeSpinToMakeRequest().Triggered -= value;
        }
    }
}
