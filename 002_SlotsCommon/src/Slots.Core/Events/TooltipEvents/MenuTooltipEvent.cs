/*
 * Message class carrying whether the inbox is enabled for the menu tooltip.
 */
namespace Slots.Common.Events.TooltipEvents
{
    public class MenuTooltipEvent
    {
        public bool IsInboxEnabled { get; set; }
    }
}
