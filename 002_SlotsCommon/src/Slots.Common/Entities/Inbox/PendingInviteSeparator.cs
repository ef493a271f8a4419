/*
 * Marks the pending-invite separator in the inbox list. It carries no data of its own: every
 * property keeps its default, and IsAppliedByUser is always true.
 */
using Monosyne;
using Slots.Common.Utils;

namespace Slots.Common.Entities.Inbox
{
    public class PendingInviteSeparator : IInboxEntity
    {
        public bool Equals(IInboxEntity other)
        {
            var entity = other as PendingInviteSeparator;

            // Two separators are equal when state and the default id and value match.
            return entity != null && InboxId == entity.InboxId && State == entity.State && Value.IsDoubleEquals(entity.Value);
        }

        public int CompareTo(IInboxEntity other)
        {
            if (other is PendingInviteSeparator)
            {
                // Ties with any other separator; against every other type it returns -1 and sorts
                // first.
                return 0;
            }

            return -1;
        }

        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser => true;
        public string GetAvatarUri(Size size) => null;
    }
}
