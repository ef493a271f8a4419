/*
 * Empty event class with no payload; its type is the message.
 */
namespace Slots.Common.Events.DepositBoxEvents
{
    public class DepositBoxBuyFromScreenEvent
    {
    }
}
