/*
 * Contains no members; only its type is significant to handlers.
 */
namespace Slots.Common.Events
{
    public class FullScreenSwitchEvent
    {
    }
}
