/*
 * Defines an empty class with no fields or methods, so only its type matters.
 */
namespace Slots.Common.Events
{
    public class LobbyStageEarlyRunEvent
    {
    }
}
