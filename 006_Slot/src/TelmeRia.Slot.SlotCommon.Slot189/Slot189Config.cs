using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.SlotCommon.Slot189
{
    /// <summary>
    /// The custom config of slot 189 and its family (220, 233, 246), loaded by the slot config manager: the regular game's
    /// icons (key "regular"), the respins' pearls (key "respins") and the progressive's jackpots (key "progressive").
    /// </summary>
    public class Slot189Config : ICustomGameConfig
    {
        public Slot189RegularConfig Regular { get; } = new Slot189RegularConfig();

        public Slot189RespinsConfig Respins { get; } = new Slot189RespinsConfig();

        public Slot189ProgressiveConfig Progressive { get; } = new Slot189ProgressiveConfig();

        public void Load(JObject json)
        {
            Regular.Load(json?["regular"] as JObject ?? new JObject());
            Respins.Load(json?["respins"] as JObject ?? new JObject());
            Progressive.Load(json?["progressive"] as JObject ?? new JObject());
        }
    }

    /// <summary>The regular game: wild and scatter icon ids and the icons an idle reel shows at random.</summary>
    public class Slot189RegularConfig
    {
        public int WildIconId { get; set; }

        public int ScatterIconId { get; set; } = 1;

        public int[] Icons { get; set; } = new int[0];

        public void Load(JObject json)
        {
            WildIconId = json.ReadInt("wildIconId", WildIconId);
            ScatterIconId = json.ReadInt("scatterIconId", ScatterIconId);
            Icons = json.ReadArray("icons", Icons);
        }
    }

    /// <summary>The respins game: the pearl icon ids (they stick), the white pearls among them, the counter's update delay (seconds).</summary>
    public class Slot189RespinsConfig
    {
        public int[] Pearls { get; set; } = new int[0];

        public int[] WhitePearlStickyIconsIds { get; set; } = new int[0];

        public double RespinCounterUpdateDelay { get; set; }

        public void Load(JObject json)
        {
            Pearls = json.ReadArray("pearls", Pearls);
            WhitePearlStickyIconsIds = json.ReadArray("whitePearlStickyIconsIds", WhitePearlStickyIconsIds);
            RespinCounterUpdateDelay = json["respinCounterUpdateDelay"]?.ToObject<double>() ?? RespinCounterUpdateDelay;
        }
    }

    /// <summary>The progressive: the ids of the jackpot progressives the machine pays.</summary>
    public class Slot189ProgressiveConfig
    {
        public int[] JackpotProgressiveIds { get; set; } = new int[0];

        public void Load(JObject json)
        {
            JackpotProgressiveIds = json.ReadArray("jackpotProgressiveIds", JackpotProgressiveIds);
        }
    }
}
