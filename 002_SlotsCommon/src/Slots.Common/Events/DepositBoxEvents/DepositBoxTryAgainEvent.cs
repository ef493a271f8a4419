/*
 * Event carrying one TransactionSource value set by its sender.
 */
using Slots.Common.Controllers;
using Slots.Common.Payments;

namespace Slots.Common.Events.DepositBoxEvents
{
    public class DepositBoxTryAgainEvent
    {
        public TransactionSource TransactionSource { get; set; }
    }
}
