/*
 * Aggregates the game's configuration sections behind ICustomGameConfig: icons, params,
 * anticipation, respin fake reels, jackpot ids, scatter fake reels and an icon replacement table.
 * Every section starts with built-in defaults, and Load then overwrites four of them from JSON
 * keys. The respin fake reels, the jackpot mapping and the replace rules are never touched by
 * Load, so they keep their initializer values.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377MainConfig : ICustomGameConfig
    {
        public Slot377IconsConfig Icons { get; private set; } = new Slot377IconsConfig();
        public Slot377ParamsConfig ParamsConfig { get; private set; } = new Slot377ParamsConfig();
        public Slot377AnticipationConfig AnticipationConfig { get; private set; } = new Slot377AnticipationConfig();
        public Slot377RespinsFakeReelsConfig RespinsFakeReelsConfig { get; private set; } = new Slot377RespinsFakeReelsConfig();
        public Slot377JackpotConfig JackpotConfig { get; private set; } = new Slot377JackpotConfig();
        public List<List<int>> SpinScatFakeReels { get; private set; } = new List<List<int>>();

        /// <summary>
        /// Each cash icon id from 16 to 39 maps to a one-item list holding 14, which is the
        /// MysteryCashIconId value. The table is fixed here and does not follow a CashIconIds list
        /// loaded from JSON.
        /// </summary>
        public IReadOnlyDictionary<int, IList<int>> IconReplaceRules { get; } = new Dictionary<int, IList<int>>
        {
            [16] = new List<int> { 14 },
            [17] = new List<int> { 14 },
            [18] = new List<int> { 14 },
            [19] = new List<int> { 14 },
            [20] = new List<int> { 14 },
            [21] = new List<int> { 14 },
            [22] = new List<int> { 14 },
            [23] = new List<int> { 14 },
            [24] = new List<int> { 14 },
            [25] = new List<int> { 14 },
            [26] = new List<int> { 14 },
            [27] = new List<int> { 14 },
            [28] = new List<int> { 14 },
            [29] = new List<int> { 14 },
            [30] = new List<int> { 14 },
            [31] = new List<int> { 14 },
            [32] = new List<int> { 14 },
            [33] = new List<int> { 14 },
            [34] = new List<int> { 14 },
            [35] = new List<int> { 14 },
            [36] = new List<int> { 14 },
            [37] = new List<int> { 14 },
            [38] = new List<int> { 14 },
            [39] = new List<int> { 14 },
        };

        /// <summary>
        /// Each ReadObject call is given a factory that builds a fresh default. The result is
        /// assigned through the private setters, so whole sections are replaced rather than merged,
        /// and anything a section held before Load is discarded.
        /// </summary>
        public void Load(JObject json)
        {
            Icons = json.ReadObject("icons", () => new Slot377IconsConfig());
            ParamsConfig = json.ReadObject("params", () => new Slot377ParamsConfig());
            AnticipationConfig = json.ReadObject("anticipation", () => new Slot377AnticipationConfig());
            SpinScatFakeReels = json.ReadObject("SpinScatFakeReels", () => new List<List<int>>());
        }
    }
}
