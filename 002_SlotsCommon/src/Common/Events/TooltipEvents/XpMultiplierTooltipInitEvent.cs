/*
 * Mutable event with one flag, DisplayRemainingTime.
 */
namespace Slots.Common.Events.TooltipEvents 
{
    public class XpMultiplierTooltipInitEvent 
    {
        public bool DisplayRemainingTime { get; set; }
    }
}
