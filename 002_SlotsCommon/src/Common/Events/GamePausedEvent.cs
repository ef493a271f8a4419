/*
 * No payload at all; the class is just a typed signal.
 */
namespace Slots.Common.Events
{
    public class GamePausedEvent
    {
    }
}
