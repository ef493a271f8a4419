/*
 * Carries one flag that tells whether double XP is activated.
 */
namespace Slots.Common.Events.TooltipEvents
{
    public class DoubleXpTooltipInitEvent
    {
        public bool IsDoubleXpActivated { get; set; }
    }
}
