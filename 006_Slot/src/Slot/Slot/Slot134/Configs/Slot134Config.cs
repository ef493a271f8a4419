/*
 * Reads Slot134 jackpot, timing and coin settings from JSON, passing a fallback value for each
 * key.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot134.Scatter;
using ReelsEngine;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot134
{
    public class Slot134Config : JackpotConfig, ICustomGameConfig, IWheelOfFortuneConfig
    {
        public float[] CoinsMultipliers { get; protected set; }

        public virtual void Load(JObject json)
        {
            // Every property is reassigned on each Load call, so a later call replaces all earlier
            // values.
            JackpotMinimumIconsToWin = JsonUtils.ReadInt(json, "jackpotMinimumIconsToWin", 5);

            MaxJackpotsOnReels = JsonUtils.ReadArray(json, "maxJackpotsOnReels", () => new[] {3, 2, 1, 1, 2});

            JackpotAnticipationReelStopDelay = JsonUtils.ReadInt(json, "jackpotAnticipationReelStopDelay", 2500);

            SlotAfterStopDelay = JsonUtils.ReadInt(json, "slotAfterStopDelay", 500);

            // The fallback has eight multipliers, 5 through 12.
            CoinsMultipliers = JsonUtils.ReadArray(json, "coinsMultipliers", () => new float[] {5, 6, 7, 8, 9, 10, 11, 12});
        }
    }
}
