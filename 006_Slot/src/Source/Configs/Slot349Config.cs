/*
 * Collects the slot's static configuration: icon groups, replacement rules, switcher, jackpot
 * mapping, bottle checkpoint mapping and anticipation settings. Only ParamsConfig comes from data:
 * Load reads the SlotConfig object of the JSON, and every other member keeps the values set here.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot333.Anticipation;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers;
using TelmeRia.Slot.Slot.Slot349.Jackpots;
using TelmeRia.Slot.Slot.Slot349.Switcher;
using TelmeRia.Slot.SlotCommon;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot349.Configs
{
    public class Slot349Config : ICustomGameConfig
    {
        public void Load(JObject json)
        {
            // Replaces ParamsConfig with the SlotConfig section, with the lambda supplying a
            // default instance to ReadObject.
            ParamsConfig = JsonUtils.ReadObject(json, "SlotConfig", () => new Slot349ParamsConfig());
        }

        public Slot349IconsConfig Icons { get; set; } = new Slot349IconsConfig();

        /// <summary>
        /// Key 2 lists the wild ids 16 and 17, key 14 the multiplier ids 19–25 and key 15 the cash
        /// ids 26–41, matching WildIcons, MultiplierPotIcons and CashIcons in Slot349IconsConfig.
        /// </summary>
        public IReadOnlyDictionary<int, IList<int>> IconReplaceRules { get; } = new Dictionary<int, IList<int>>()
        {
            {2, new List<int> {16, 17}},
            {14, new List<int> {19, 20, 21, 22, 23, 24, 25}},
            {15, new List<int> {26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41}},
        };

        public ISlotSwitcherModesEngineConfig Switcher { get; private set; } = new Slot349SwitcherConfig();

        public Slot349ParamsConfig ParamsConfig { get; set; } = new Slot349ParamsConfig();

        public Slot349JackpotMapping JackpotMapping { get; set; } = new Slot349JackpotMapping();

        /// <summary>
        /// For each colour, maps a key to a checkpoint value. Red has five entries ending at 25→5
        /// and green has nine ending at 55→9. The values are not contiguous: red skips 4 and green
        /// skips 8.
        /// </summary>
        public Dictionary<Slot349ProgressionColor, Dictionary<int, int>> Slot349ProgressionCheckpointMapping = new Dictionary<Slot349ProgressionColor, Dictionary<int, int>>
        {
            {
                Slot349ProgressionColor.Red, new Dictionary<int, int>
                {
                    {0, 0}, // first targergate 
                    {1, 1}, // first middle
                    {9, 2}, // second middle
                    {18, 3}, // second targergate
                    {25, 5}, // final
                }
            },
            {
                Slot349ProgressionColor.Green, new Dictionary<int, int>
                {
                    {0, 0}, // first targergate 
                    {1, 1}, // first middle
                    {6, 2}, // second middle
                    {12, 3}, // second targergate
                    {20, 4}, // third targegate
                    {27, 5},
                    {32, 6}, // forth targergate
                    {40, 7},
                    {55, 9}, // final
                }
            }
        };

        public TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig Anticipation { get; private set; } = new Slot333AnticipationConfig();
        /// <summary>
        /// Scatter anticipation is limited to an icon count range of 2 to 3 and a reel index range
        /// of 0 to 4, the indices of the default five reels.
        /// </summary>
        public AnticipationCalculatorConfig ScatterAnticipation { get; private set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(2, 3),
            ReelIndexLimit = new Range(0, 4)
        };
    }
}
