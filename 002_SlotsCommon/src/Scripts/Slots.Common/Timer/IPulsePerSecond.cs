/*
 * Event-only source that raises Pulsate for its subscribers.
 */
namespace Slots.Common.Timer
{
    using System;

    public interface IPulsePerSecond
    {
        event Action Pulsate;
    }
}
