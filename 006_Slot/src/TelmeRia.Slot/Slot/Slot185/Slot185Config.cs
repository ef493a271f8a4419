using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot185
{
    /// <summary>
    /// The custom config of slot 185 (from its custom config json): the icons that land with an animation, the farm
    /// market's timings, and the jackpot panel's shift and counting.
    /// </summary>
    public class Slot185Config : ICustomGameConfig, IJackpotConfig
    {
        public IconsConfig Icons { get; set; } = new IconsConfig();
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

        public class IconsConfig
        {
            public int ScatterIconId { get; set; } = 1;
            public int FreeSpinsScatterIconId { get; set; } = 2;
            public int ProgressiveIconId { get; set; } = 3;
        }

        public class MonsterBookConfig
        {
            public int DelayAfterAllCardsOpened { get; set; } = 1000;
        }
    }
}
