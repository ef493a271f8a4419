/*
 * Challenge inbox entity subtype that only forwards its challenge info to the base.
 */
using Slots.Common.API.Model;

namespace Slots.Common.Entities.Inbox
{
    public class AutumnChaseInboxEntity : InboxChallengeEntity
    {
        public AutumnChaseInboxEntity(IInboxChallengeInfo info) : base(info) { }
    }
}
