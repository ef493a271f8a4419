/*
 * Challenge inbox entity subtype that only forwards its challenge info to the base.
 */
using Slots.Common.API.Model;

namespace Slots.Common.Entities.Inbox
{
    public class AztecDigChaseInboxEntity : InboxChallengeEntity
    {
        public AztecDigChaseInboxEntity(IInboxChallengeInfo info) : base(info) { }
    }
}
