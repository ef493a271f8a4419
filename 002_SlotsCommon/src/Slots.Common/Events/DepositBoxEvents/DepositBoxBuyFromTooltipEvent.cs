/*
 * Event with one settable flag, MaxedOut, left false unless set.
 */
namespace Slots.Common.Events.DepositBoxEvents
{
    public class DepositBoxBuyFromTooltipEvent
    {
        public bool MaxedOut { get; set; }
    }
}
