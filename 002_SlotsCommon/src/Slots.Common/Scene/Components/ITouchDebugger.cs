/*
 * Raises a start and an end event for each touch action, both carrying its Guid; only the start
 * event also carries the Event.
 */
namespace Slots.Common.Scene.Components
{
    using Monosyne.Events;
    using System;

    public interface ITouchDebugger
    {
        event Action<Guid, Event> TouchActionStarted;

        event Action<Guid> TouchActionEnded;
    }
}
