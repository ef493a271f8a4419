/*
 * Event type with no members; its type alone carries the signal.
 */
namespace Slots.Common.Events
{
    public class AndroidAnrSleepCheatEvent
    {
    }
}
