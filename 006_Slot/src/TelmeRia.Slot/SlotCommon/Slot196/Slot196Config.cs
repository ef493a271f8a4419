using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.SlotCommon.Slot196
{
    /// <summary>
    /// The custom config of slot 196 (from its custom config json): the fast cash icons and the random wild's icons and
    /// delays.
    /// </summary>
    public class Slot196Config : ICustomGameConfig, IJackpotConfig
    {
        public int JackpotShiftDuration { get; set; } = 250;

        public int JackpotCountingDelta { get; set; } = 100;

        public FastCashConfig FastCash { get; set; } = new FastCashConfig();
        public RandomWildConfig RandomWild { get; set; } = new RandomWildConfig();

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

        public class FastCashConfig
        {
            public int FastCashIconId { get; set; }
            public int FastCashPriceIconId { get; set; }
        }

        public class RandomWildConfig
        {
            public int RandomWildIconId { get; set; }
            public int ReplaceToIconId { get; set; }
            public float DelayBeforeReplaceIcons { get; set; }
            public float SubstituteRemoveDelay { get; set; }
        }
    }
}
