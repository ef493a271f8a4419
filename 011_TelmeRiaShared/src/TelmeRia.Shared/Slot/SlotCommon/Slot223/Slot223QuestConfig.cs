/*
 * Quest progress ids, per-quest types and reel names; QuestType has Girl as 0 and Wild as 1.
 */
namespace TelmeRia.Slot.SlotCommon.Slot223;

public interface ISlot223QuestConfig
{
    int QuestProgressId { get; }
    int[] QuestsProgressIds { get; }
    int[] LampProgressIds { get; }
    int TierProgressId { get; }
    QuestType[] QuestsTypes { get; }
    string[] QuestsReels { get; }
}

public enum QuestType
{
    Girl,
    Wild
}
