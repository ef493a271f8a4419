using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.SlotCommon.Slot223
{
    /// <summary>
    /// The custom config of slot 223: the slot's jackpots and quest backgrounds, and its left and right quests.
    /// The values given in the slot's config replace these; its jackpot counters count like Slot137's.
    /// </summary>
    public class Slot223Config : ICustomGameConfig, IJackpotConfig
    {
        public int JackpotShiftDuration { get; set; } = 250;

        public int JackpotCountingDelta { get; set; } = 100;

        public Slot223SlotConfig Slot { get; set; } = new Slot223SlotConfig();

        public Slot223QuestConfig LeftQuest { get; set; } = new Slot223QuestConfig();

        public Slot223QuestConfig RightQuest { get; set; } = new Slot223QuestConfig();

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.CreateDefault().Populate(reader, this);
            }
        }
    }

    /// <summary>
    /// The slot part of the slot 223 config: the jackpot progressives, and the state of the quests background for
    /// each quest (regular game) and for each game stage (super free spins).
    /// </summary>
    public class Slot223SlotConfig
    {
        public IList<int> JackpotProgressiveIds { get; set; } = new List<int>();

        public IList<string> RegularGameQuestBgStates { get; set; } = new List<string>();

        public IList<string> SuperFreeSpinsQuestBgStates { get; set; } = new List<string>();
    }

    /// <summary>
    /// A quest of slot 223: its progressives (the quest, its tier, one per quest and one per lamp), and the type and
    /// the reels of each quest.
    /// </summary>
    public class Slot223QuestConfig : ISlot223QuestConfig
    {
        public int QuestProgressId { get; set; }

        public int[] QuestsProgressIds { get; set; } = new int[0];

        public int[] LampProgressIds { get; set; } = new int[0];

        public int TierProgressId { get; set; }

        public QuestType[] QuestsTypes { get; set; } = new QuestType[0];

        public string[] QuestsReels { get; set; } = new string[0];
    }
}
