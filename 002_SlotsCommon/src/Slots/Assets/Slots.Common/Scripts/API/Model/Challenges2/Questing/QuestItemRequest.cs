/*
 * Request bodies: one names a quest id, the other a rule id to skip.
 */
namespace Slots.Common.API.Model.Challenges2
{
    public class QuestItemRequest
    {
        public int questId;
    }

    public class SkipQuestRequest
    {
        public long ruleId;
    }
}
