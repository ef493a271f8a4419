/*
 * No payload; subscribers act on the type itself.
 */
namespace Slots.Common.Events.TooltipEvents
{
    public class DisableAllTooltipsEvent
    {
    }
}
