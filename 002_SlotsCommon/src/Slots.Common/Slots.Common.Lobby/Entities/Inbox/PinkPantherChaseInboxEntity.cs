/*
 * A separate InboxChallengeEntity subtype that adds no behaviour; its constructor passes the
 * IInboxChallengeInfo straight to the base.
 */
using Slots.Common.API.Model;

namespace Slots.Common.Entities.Inbox
{
    public class PinkPantherChaseInboxEntity : InboxChallengeEntity
    {
        public PinkPantherChaseInboxEntity(IInboxChallengeInfo info) : base(info) { }
    }
}
