/*
 * Contract for quest center messages: each reports an int priority and whether it carries bar or
 * milestone data.
 */
namespace Slots.Common.API.Model.Challenges2
{
    public interface IQuestCenterDataMessage
    {
        int Priority { get; }
        QuestCenterDataMessageType MessageType { get; }
    }
    public enum QuestCenterDataMessageType
    {
        BarData,
        MilestoneData
    }
}
