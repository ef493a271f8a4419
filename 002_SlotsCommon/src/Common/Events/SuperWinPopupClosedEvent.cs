/*
 * Empty class serving purely as a typed notification.
 */
namespace Slots.Common.Events
{
    public class SuperWinPopupClosedEvent
    {
    }
}
