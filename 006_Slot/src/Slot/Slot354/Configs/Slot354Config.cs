/*
 * Slot 354's custom game config. Every property starts with a working default, and the private
 * setters mean only Load can replace one. Load replaces ScatterAnticipation, Icons and
 * IconReplaceRules from the JSON. Anticipation and JackpotConfig keep their initial objects.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot290.Config.Anticipation;
using TelmeRia.Slot.Slot.Slot354.Jackpots;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot354.Configs
{
    public class Slot354Config : ICustomGameConfig
    {
        public Slot354IconsConfig Icons { get; private set; } = new Slot354IconsConfig();

        public Slot354JackpotConfig JackpotConfig { get; private set; } = new Slot354JackpotConfig();

        public IAnticipationConfig Anticipation { get; private set; } = new Slot290AnticipationConfig();

        /// <summary>
        /// The initializer and Load's fallback both use GetAnticipationCalculatorConfig, so a
        /// loaded config and a default one start from the same limits.
        /// </summary>
        public AnticipationCalculatorConfig ScatterAnticipation { get; private set; } = GetAnticipationCalculatorConfig();

        /// <summary>
        /// Icons the symbol enumerator replaces on the fake reels, each by a random one of its list.
        /// </summary>
        public IReadOnlyDictionary<int, IList<int>> IconReplaceRules { get; private set; } = new Dictionary<int, IList<int>>();

        /// <summary>
        /// Each read is given a factory or a default of the same kind as its initializer, so the
        /// property gets a value of the expected type whether or not the key is present.
        /// </summary>
        public void Load(JObject json)
        {
            ScatterAnticipation = json.ReadObject("scatterAnticipation", GetAnticipationCalculatorConfig);
            Icons = json.ReadObject("IconsConfig", () => new Slot354IconsConfig());
            IconReplaceRules = json.ReadDictionary("iconReplaceRules", new Dictionary<int, IList<int>>());
        }

        /// <summary>
        /// Builds a new instance on each call, so the default and a fallback never share one
        /// object. The icon count is limited to 2 through 5 and the reel index to 0 through 4.
        /// </summary>
        private static AnticipationCalculatorConfig GetAnticipationCalculatorConfig()
        {
            return new AnticipationCalculatorConfig
            {
                IconCountLimit = new Range(2, 5),
                ReelIndexLimit = new Range(0, 4)
            };
        }
    }
}
