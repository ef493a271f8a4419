/*
 * Holds the settings of this slot by section. Each section starts as a default instance, so it is
 * usable before any JSON is read. Load then replaces every section from its own key of the given
 * JSON object, and a factory supplies the fallback instance for that key.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot286.Animations;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Slot.Slot.Slot286.JackpotProgression;
using TelmeRia.Slot.Slot.Slot286.Landing;
using TelmeRia.Slot.Slot.Slot286.Nudging;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using TelmeRia.Slot.Slot.Slot286.Switcher;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot286.Configs
{
    /// <summary>
    /// Implements ICustomGameConfig. All nine section properties have private setters, so outside
    /// code can change them only through Load or by changing the section objects themselves.
    /// </summary>
    public class Slot286Config : ICustomGameConfig
    {
        public virtual Slot286CashIconsConfig CashIcons { get; private set; } = new Slot286CashIconsConfig();
        public virtual Slot286ProgressiveConfig Chest { get; private set; } = new Slot286ProgressiveConfig();
        public virtual Slot286ExtraConfig Extra { get; private set; } = new Slot286ExtraConfig();
        public Slot286JackpotConfig Jackpot { get; private set; } = new Slot286JackpotConfig();

        public virtual Slot286JackpotProgressionConfig
            JackpotProgression { get; private set; } = new Slot286JackpotProgressionConfig();

        public Slot286LandingConfig Landing { get; private set; } = new Slot286LandingConfig();
        public Slot286NudgingConfig Nudging { get; private set; } = new Slot286NudgingConfig();
        public Slot286ReelConfig ReelConfig { get; private set; } = new Slot286ReelConfig();
        public virtual Slot286SwitcherConfig Switcher { get; private set; } = new Slot286SwitcherConfig();

        /// <summary>
        /// Assigns all nine sections in one pass. Some JSON keys differ from the property names:
        /// "chest" fills Chest and "extraFreeSpins" fills Extra.
        /// </summary>
        public void Load(JObject json)
        {
            Chest = JsonUtils.ReadObject(json, "chest", () => new Slot286ProgressiveConfig());
            Jackpot = JsonUtils.ReadObject(json, "jackpot", () => new Slot286JackpotConfig());
            Switcher = JsonUtils.ReadObject(json, "switcher", () => new Slot286SwitcherConfig());
            JackpotProgression = JsonUtils.ReadObject(json, "jackpotProgression", () => new Slot286JackpotProgressionConfig());
            CashIcons = JsonUtils.ReadObject(json, "cashIcons", () => new Slot286CashIconsConfig());
            Nudging = JsonUtils.ReadObject(json, "nudging", () => new Slot286NudgingConfig());
            Extra = JsonUtils.ReadObject(json, "extraFreeSpins", () => new Slot286ExtraConfig());
            Landing = JsonUtils.ReadObject(json, "landing", () => new Slot286LandingConfig());
            ReelConfig = JsonUtils.ReadObject(json, "reelConfig", () => new Slot286ReelConfig());
        }
    }
}
