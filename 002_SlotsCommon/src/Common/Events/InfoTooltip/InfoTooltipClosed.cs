/*
 * Declares a memberless class, so an instance carries no data beyond its type.
 */
namespace Slots.Common.Events.InfoTooltip
{
    public class InfoTooltipClosed
    {
    }
}
