/*
 * Inbox entry for an advertisement; only State, Placement and CanShowVideo can change, and
 * CanShowVideo starts as true.
 */
using Monosyne;
using Slots.Common.Utils;

namespace Slots.Common.Entities.Inbox.Advertising
{
    public class AdvertisingInboxEntity : IAdvertisingInboxEntity
    {
        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }
        public string Placement { get; set; }
        public bool CanShowVideo { get; set; } = true;

        public bool Equals(IInboxEntity other)
        {
            // Only another AdvertisingInboxEntity can be equal, and only when its id, state and
            // value all match.
            return other is AdvertisingInboxEntity advertisingEntity && 
                   InboxId == advertisingEntity.InboxId && 
                   State == advertisingEntity.State &&
                   Value.IsDoubleEquals(advertisingEntity.Value);
        }

        /// <summary>
        /// All advertising entries rank as equal to one another and come before any other entity
        /// type.
        /// </summary>
        public int CompareTo(IInboxEntity other) => other is AdvertisingInboxEntity ? 0 : -1;
        public string GetAvatarUri(Size size) => null;
    }
}
