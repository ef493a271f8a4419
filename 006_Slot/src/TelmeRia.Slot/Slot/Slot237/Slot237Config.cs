using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot237
{
    /// <summary>
    /// The custom config of slot 237: its jackpot counters, its good fortune, its key progression indicator and its
    /// chests (the wilds that fly to the accumulators). The values given in the slot's config replace these.
    /// All defaults are guesses: the jackpots count like slot 211's (ids 0-3), the chests are slot 286's
    /// (three accumulators, wilds 15-17), the key progressive and the timings are picked to be plausible.
    /// </summary>
    public class Slot237Config : ICustomGameConfig, IJackpotConfig, ISlot237KeyIndicatorConfig, ISlot237ChestConfig
    {
        public int JackpotShiftDuration { get; set; } = 250;

        public int JackpotCountingDelta { get; set; } = 100;

        public IList<int> JackpotProgressiveIds { get; set; } = new List<int> { 0, 1, 2, 3 };

        public int GoodFortuneProbability { get; set; } = 10;

        public int GoodFortuneMinimalWinMultiplier { get; set; } = 5;

        public int KeyProgressiveId { get; set; } = 7;

        public int BubbleHideTime { get; set; } = 5000;

        public int BubbleHideTimeOnStart { get; set; } = 3000;

        public int SpinCountToShowBubble { get; set; } = 10;

        public int IdleMinInterval { get; set; } = 5000;

        public int IdleMaxInterval { get; set; } = 10000;

        public IList<int> FirstKeyProgressionCount { get; set; } = new List<int> { 1, 2, 3 };

        public IList<int> SecondKeyProgressionCount { get; set; } = new List<int> { 1, 2, 3 };

        public IList<int> ChestProgressiveIds { get; set; } = new List<int> { 4, 5, 6 };

        public IList<int> ChestWildIds { get; set; } = new List<int> { 15, 16, 17 };

        public IList<int> ChestWildSubstituteIds { get; set; } = new List<int> { 15, 16, 17 };

        public string SoundHolderName { get; set; } = "wild_sound";

        public string IconAnimationName { get; set; } = string.Empty;

        public int DelayBeforeFly { get; set; } = 205;

        public int DelayBeforeSubstitute { get; set; } = 200;

        public void Load(JObject json)
        {
            if (json == null)
            {
                return;
            }

            using (var reader = json.CreateReader())
            {
                JsonSerializer.Create(new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace })
                    .Populate(reader, this);
            }
        }
    }
}
