/*
 * Event with no fields; receivers act on its type only.
 */
using Slots.Common.Controllers;

namespace Slots.Common.Events.DepositBoxEvents
{
    public class DepositBoxPercentageTriggerTeaserEvent
    {
    }
}
