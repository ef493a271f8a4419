/*
 * Holds this slot's game configuration: sub-configs, anticipation settings and background names
 * all start from defaults created in their initializers. Load then overwrites only the switcher,
 * engine and re-spin configs, plus the fake re-spin reels inside BaseConfig, from the given JSON.
 * Each one is read with a factory that builds a fresh default object, and every other member keeps
 * its initial value.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot333.Anticipation;
using TelmeRia.Slot.Slot.Slot333.Configs;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot333
{
    public class Slot333Config : ICustomGameConfig
    {
        public Slot333BaseConfig BaseConfig { get; private set; } = new Slot333BaseConfig();
        
        public Slot333RegularConfig Regular { get; private set; } = new Slot333RegularConfig();
        
        public ISlotSwitcherModesEngineConfig Switcher { get; private set; } = new Slot333SwitcherConfig();

        public Slot333IconsConfig Icons { get; private set; } = new Slot333IconsConfig();
        
        public Slot333ChipsConfig ChipsConfig { get; private set; } = new Slot333ChipsConfig();

        public Slot269EngineConfig EngineConfig { get; private set; } = new Slot269EngineConfig();

        public Slot326ReSpinsConfig ReSpins { get; set; } = new Slot326ReSpinsConfig();

        /// <summary>
        /// Scatter anticipation limits are fixed here and are not read by Load: icon counts use
        /// Range(1, 5) and reel indexes use Range(0, 4).
        /// </summary>
        public AnticipationCalculatorConfig ScatterAnticipation { get; private set; } = new AnticipationCalculatorConfig()
        {
            IconCountLimit = new Range(1, 5),
            ReelIndexLimit = new Range(0, 4)
        };
        
        public IAnticipationConfig Anticipation { get; private set; } = new Slot333AnticipationConfig();

        public string BackgroundName { get; set; } = "bg_sides";
        public string FreeSpinBackground { get; set; } = "bg_to_fs";
        public string RegularBackground { get; set; } = "fs_to_bg";
        public string RespinBackground { get; set; } = "bg_2";

        public void Load(JObject? json)
        {
            Switcher = JsonUtils.ReadObject(json, "SwitcherConfig", () => new Slot333SwitcherConfig());
            EngineConfig = JsonUtils.ReadObject(json, "EngineConfig", () => new Slot269EngineConfig());
            ReSpins = JsonUtils.ReadObject(json, "ReSpins", () => new Slot326ReSpinsConfig());
            // BaseConfig itself is not replaced. Only its ReSpinsFakeReels map is assigned, read
            // from a top-level "ReSpinsFakeReels" key, so the other BaseConfig values keep their
            // defaults.
            BaseConfig.ReSpinsFakeReels = JsonUtils.ReadObject(json, "ReSpinsFakeReels",
                () => new Dictionary<string, List<List<int>>>());
        }
    }
}
