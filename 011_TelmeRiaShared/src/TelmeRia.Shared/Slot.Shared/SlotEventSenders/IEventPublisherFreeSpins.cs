using System;
using Monosyne.Events;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    /// <summary>The free spins events of the game state machine, for listeners that do not hold the state machine.</summary>
    public interface IEventPublisherFreeSpins
    {
        /// <summary>A free spin goes on to its request (FreeSpin -> MakeRequest).</summary>
        event Action<Event> OnFreeSpinToMakeRequest;
    }
}
