using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot134;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>
    /// The custom config of slot 141: slot 134's (jackpots, coins multipliers, wheel of fortune) and the delay before a
    /// reel with a wild stops.
    /// </summary>
    public class Slot141Config : Slot134Config
    {
        public int WildReelStopDelay { get; protected set; }

        public override void Load(JObject json)
        {
            base.Load(json);
            WildReelStopDelay = JsonUtils.ReadInt(json, "wildReelStopDelay", 0);
        }
    }
}
