/*
 * Concrete challenge inbox item; every behavior comes from InboxChallengeEntity unchanged.
 */
namespace Slots.Common.Entities.Inbox
{
    public class CustomChallengeInboxEntity : InboxChallengeEntity
    {
        public CustomChallengeInboxEntity(IInboxChallengeInfo info) : base(info)
        {
        }
    }
}
