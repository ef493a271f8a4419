/*
 * Raises one event carrying a value of the generic TEvent type.
 */
using System;

namespace TelmeRia.Shared.Slot
{
    public interface IEventListener<TEvent>
    {
        event Action<TEvent> OnEvent;
    }
}
