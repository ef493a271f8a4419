/*
 * Event payload carrying the id of an expired sidebar item.
 */
namespace Slots.Common.VipCenter
{
    public class VipCenterPoSidebarItemExpiredEvent
    {
        public int Id { get; }

        public VipCenterPoSidebarItemExpiredEvent(int id)
        {
            Id = id;
        }
    }
}
