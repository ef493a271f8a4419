/*
 * A payload-free event class whose type alone is the message.
 */
namespace Slots.Common.VipCenter
{
    public class VipCenterCurrentItemChangedEvent
    {
    }
}
