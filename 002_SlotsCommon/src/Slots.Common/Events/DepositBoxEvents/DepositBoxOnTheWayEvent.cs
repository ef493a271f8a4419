/*
 * Empty event class; its type alone is the signal sent.
 */
using Slots.Common.Controllers;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Events.DepositBoxEvents
{
    public class DepositBoxOnTheWayEvent
    {
    }
}
