/*
 * Empty event class; only its type carries meaning to receivers.
 */
namespace Slots.Common.Events.DepositBoxEvents
{
    public class CompleteDepositBoxStageEvent
    {
    }
}
