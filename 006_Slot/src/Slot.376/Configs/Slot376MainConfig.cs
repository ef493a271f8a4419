/*
 * Collects slot 376's configuration sections, each starting from its class defaults. Load replaces
 * most of them from the game's JSON.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot283;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public class Slot376MainConfig : ICustomGameConfig
    {
        public Slot376IconsConfig Icons { get; private set; } = new Slot376IconsConfig();

        public Slot376ParamsConfig ParamsConfig { get; private set; } = new Slot376ParamsConfig();

        /// <summary>
        /// Load never replaces this or SwitcherConfig, so both keep the values set in their own
        /// classes.
        /// </summary>
        public Slot376AnticipationConfig AnticipationConfig { get; private set; } = new Slot376AnticipationConfig();

        public Slot376SwitcherConfig SwitcherConfig { get; private set; } = new Slot376SwitcherConfig();

        public Slot283SubstituteConfig SubstituteConfig { get; private set; } = new Slot283SubstituteConfig();

        /// <summary>
        /// Load reassigns this property. WildProgressByBetConfig returns whatever instance is
        /// stored here at the moment it is read, so it follows the loaded section.
        /// </summary>
        public Slot376ProgressiveConfig ProgressiveConfig { get; private set; } = new Slot376ProgressiveConfig();

        /// <summary>
        /// The wild progress by bet: its reels are full at the progressive config's max progression.
        /// </summary>
        public Slot376ProgressiveConfig WildProgressByBetConfig => ProgressiveConfig;

        public Slot376ProgressionConfig ProgressionConfig { get; private set; } = new Slot376ProgressionConfig();

        /// <summary>
        /// Fake reels of each free spins mode, by the mode id.
        /// </summary>
        public Dictionary<string, List<List<int>>> FreeSpinsFakeReels { get; private set; } = new Dictionary<string, List<List<int>>>();

        /// <summary>
        /// Each section is read by its JSON key, with a factory for a fresh default instance as the
        /// fallback.
        /// </summary>
        public void Load(JObject json)
        {
            ParamsConfig = json.ReadObject("SlotConfig", () => new Slot376ParamsConfig());
            Icons = json.ReadObject("icons", () => new Slot376IconsConfig());
            SubstituteConfig = json.ReadObject("substituteConfig", () => new Slot283SubstituteConfig());
            ProgressiveConfig = json.ReadObject("progressiveConfig", () => new Slot376ProgressiveConfig());
            ProgressionConfig = json.ReadObject("progressionConfig", () => new Slot376ProgressionConfig());
            // Unlike the other reads, this passes the current dictionary itself as the second
            // argument rather than a factory.
            FreeSpinsFakeReels = json.ReadDictionary("FreeSpinsFakeReels", FreeSpinsFakeReels);
        }
    }
}
