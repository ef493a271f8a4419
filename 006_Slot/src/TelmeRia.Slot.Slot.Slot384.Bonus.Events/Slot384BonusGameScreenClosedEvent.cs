/*
 * Empty IEvent marker with no payload; listeners react to its type alone.
 */
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Events
{
    public class Slot384BonusGameScreenClosedEvent : IEvent
    {
    }
}
