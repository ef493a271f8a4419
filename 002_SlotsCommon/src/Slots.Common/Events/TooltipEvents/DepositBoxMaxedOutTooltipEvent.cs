/*
 * Event carrying a coin amount, zero unless the sender sets it.
 */
namespace Slots.Common.Events.TooltipEvents
{
    public class DepositBoxMaxedOutTooltipEvent
    {
        public double Coins { get; set; }
    }
}
