using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.SlotCommon.Slot125.Config
{
    /// <summary>
    /// The custom config of slot 125 that the slots made on it derive from: the jackpot panel's shift duration and
    /// counting delta (keys "jackpotShiftDuration" and "jackpotCountingDelta"; 0 where the config has none).
    /// </summary>
    public class Slot125JackpotConfig : ICustomGameConfig, IJackpotConfig
    {
        public int JackpotShiftDuration { get; private set; }
        public int JackpotCountingDelta { get; private set; }

        public virtual void Load(JObject json)
        {
            JackpotShiftDuration = JsonUtils.ReadInt(json, "jackpotShiftDuration", 0);
            JackpotCountingDelta = JsonUtils.ReadInt(json, "jackpotCountingDelta", 0);
        }
    }
}
