using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.SlotCommon.Slot179
{
    /// <summary>
    /// The custom config of slot 179 (from its custom config json): the progressive's icons and ids, the random wild,
    /// the monster book's timings, and the jackpot panel's shift and counting.
    /// </summary>
    public class Slot179Config : ICustomGameConfig, IJackpotConfig
    {
        public ProgressiveConfig Progressive { get; set; } = new ProgressiveConfig();
        public RandomWildConfig RandomWild { get; set; } = new RandomWildConfig();
        public MonsterBookConfig MonsterBook { get; set; } = new MonsterBookConfig();

        public int JackpotShiftDuration { get; set; }
        public int JackpotCountingDelta { get; set; }

        /// <summary>Fills the config from the slot's custom config json (the properties keep their defaults where the json has no value).</summary>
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

        public class ProgressiveConfig
        {
            public int GoodFortuneProbability { get; set; }
            public int[] JackpotProgressiveIds { get; set; } = new int[0];
            public int[] RegularIcons { get; set; } = new int[0];
            public int[] DenominationIcons { get; set; } = new int[0];
            public int[] DenominationFakeIcons { get; set; } = new int[0];
            public int[] FullProgressDiamondIcons { get; set; } = new int[0];
            public int FakeReelsDenominationIconId { get; set; }
        }

        public class RandomWildConfig
        {
            public int RandomWildIconId { get; set; }
        }

        public class MonsterBookConfig
        {
            public int LastBonusGameId { get; set; }
            public int WinCountingTime { get; set; }
            public int DragonIdleAnimationMinTime { get; set; }
            public int DragonIdleAnimationMaxTime { get; set; }
        }
    }
}
