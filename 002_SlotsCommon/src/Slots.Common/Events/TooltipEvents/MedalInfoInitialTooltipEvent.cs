/*
 * Event carrying one LegacyPoint value, zero unless set.
 */
namespace Slots.Common.Events.TooltipEvents
{
    public class MedalInfoInitialTooltipEvent
    {
        public double LegacyPoint { get; set; }
    }
}
