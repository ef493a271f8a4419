/*
 * Gathers the game's config sections and fills them from JSON. Each section starts as a default
 * instance. Load replaces each one with the object read under its own key, passing a factory for a
 * fresh default as the fallback. Code that took a section reference before Load keeps the old
 * object, so sections are to be read after loading.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    public class Slot340MainConfig : ICustomGameConfig
    {
        public Slot340SlotConfig SlotConfig { get; private set; } = new Slot340SlotConfig();
        public Slot340CashIconsConfig CashIconsConfig { get; private set; } = new Slot340CashIconsConfig();
        public Slot340FrenzyConfig FrenzyConfig { get; private set; } = new Slot340FrenzyConfig();
        public Slot340JackpotsConfig JackpotsConfig { get; private set; } = new Slot340JackpotsConfig();
        public Slot340FreeSpinsConfig FreeSpinsConfig { get; private set; } = new Slot340FreeSpinsConfig();
        public Slot340AnticipationConfig AnticipationConfig { get; private set; } = new Slot340AnticipationConfig();
        public Slot340BackgroundConfig BackgroundConfig { get; private set; } = new Slot340BackgroundConfig();
        public Slot340LandingIconsConfig LandingIconsConfig { get; private set; } = new Slot340LandingIconsConfig();
        public Slot340MysteryReplacementConfig MysteryReplacementConfig { get; private set; } = new Slot340MysteryReplacementConfig();

        public void Load(JObject json)
        {
            SlotConfig = json.ReadObject("config", () => new Slot340SlotConfig());
            CashIconsConfig = json.ReadObject("cashIcons", () => new Slot340CashIconsConfig());
            FrenzyConfig = json.ReadObject("frenzy", () => new Slot340FrenzyConfig());
            JackpotsConfig = json.ReadObject("jackpots", () => new Slot340JackpotsConfig());
            FreeSpinsConfig = json.ReadObject("freeSpins", () => new Slot340FreeSpinsConfig());
            AnticipationConfig = json.ReadObject("anticipation", () => new Slot340AnticipationConfig());
            BackgroundConfig = json.ReadObject("backgroundSwitcherConfig", () => new Slot340BackgroundConfig());
            MysteryReplacementConfig = json.ReadObject("replacements", () => new Slot340MysteryReplacementConfig());

            // Landing icons are not replaced as an object: only the dictionary is overwritten, and
            // only when the "LandingIcons" key yields a non-null dictionary; otherwise the
            // defaults stay. This key is capitalized, unlike the others.
            LandingIconsConfig.LandingIcons = json.ReadDictionary<TelmeRia.Slot.Components.LandingAnimator.LandingIconType, System.Collections.Generic.IList<int>>("LandingIcons") ?? LandingIconsConfig.LandingIcons;
        }
    }
}
