/*
 * Same pattern: an InboxChallengeEntity subtype with no added members, handing its
 * IInboxChallengeInfo unchanged to the base constructor.
 */
using Slots.Common.API.Model;

namespace Slots.Common.Entities.Inbox
{
    public class StPatrickChaseInboxEntity : InboxChallengeEntity
    {
        public StPatrickChaseInboxEntity(IInboxChallengeInfo info) : base(info) { }
    }
}
