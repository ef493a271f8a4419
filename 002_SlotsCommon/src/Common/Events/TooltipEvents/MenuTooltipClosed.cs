/*
 * Marker event without fields.
 */
namespace Slots.Common.Events.TooltipEvents
{
    public class MenuTooltipClosed
    {
    }
}
