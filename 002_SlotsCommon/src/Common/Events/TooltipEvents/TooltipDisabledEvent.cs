/*
 * Has no members; the type is the entire message.
 */
namespace Slots.Common.Events.TooltipEvents
{
    public class TooltipDisabledEvent
    {
    }
}
