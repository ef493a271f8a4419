/*
 * Event class with no members; publishing an instance is itself the message.
 */
namespace Slots.Common.Events
{
    public class FirstEntranceSkippedLobbyEvent
    {
    }
}
