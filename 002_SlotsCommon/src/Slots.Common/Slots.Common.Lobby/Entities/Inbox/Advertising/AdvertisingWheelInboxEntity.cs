/*
 * Advertising inbox entity subtype with no members beyond an empty constructor.
 */
namespace Slots.Common.Entities.Inbox.Advertising
{
    public class AdvertisingWheelInboxEntity : AdvertisingInboxEntity
    {
        public AdvertisingWheelInboxEntity()
        {
        }
    }
}
