/*
 * Challenge inbox entity subtype that only forwards its challenge info to its base class.
 */
using Slots.Common.API.Model;

namespace Slots.Common.Entities.Inbox
{
    public class ValentinePinkPantherChaseInboxEntity : InboxChallengeEntity
    {
        public ValentinePinkPantherChaseInboxEntity(IInboxChallengeInfo info) : base(info) { }
    }
}
