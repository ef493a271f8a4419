/*
 * Payload-free event class; the type itself carries the meaning.
 */
namespace Slots.Common.Events
{
    public class FirstLobbyRunPerSessionEvent
    {
    }
}
