/*
 * No fields; only the type matters to handlers.
 */
namespace Slots.Common.Events
{
    public class UserChangedEvent
    {
    }
}
