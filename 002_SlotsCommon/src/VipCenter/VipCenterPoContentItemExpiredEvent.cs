/*
 * Event payload carrying the index of an expired content item.
 */
namespace Slots.Common.VipCenter
{
    public class VipCenterPoContentItemExpiredEvent
    {
        public int Index { get; }

        public VipCenterPoContentItemExpiredEvent(int index)
        {
            Index = index;
        }
    }
}
