/*
 * Declares an empty class; an instance carries nothing except its type identity.
 */
namespace Slots.Common.Events
{
    public class LobbyStageOnRunEvent
    {
    }
}
