/*
 * Groups the game's config sections and fills them from JSON in Load. Every property starts with a
 * fresh default instance, so reading before Load gives empty objects rather than null.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public class Slot390MainConfig : ICustomGameConfig
    {
        public Slot390ParamsConfig ParamsConfig { get; private set; } =  new Slot390ParamsConfig();
        public Slot390IconsConfig IconsConfig { get; private set; } = new Slot390IconsConfig();
        public Slot390SwitcherConfig SwitcherConfig { get; private set; } = new Slot390SwitcherConfig();
        public Dictionary<int, IList<int>> IconReplaceRules { get; private set; } = new Dictionary<int, IList<int>>();
        public Slot390JackpotConfig JackpotConfig { get; private set; } = new Slot390JackpotConfig();

        public void Load(JObject json)
        {
            // Each section is read by its JSON key, and the lambda passed alongside it builds a
            // fresh default instance of that section.
            ParamsConfig = json.ReadObject("ParamsConfig", () => new Slot390ParamsConfig());
            IconsConfig = json.ReadObject("IconsConfig", () => new Slot390IconsConfig());
            SwitcherConfig = json.ReadObject("SwitcherConfig", () => new Slot390SwitcherConfig());
            // Unlike the sections above, this one passes null as the second argument instead of a
            // factory. JackpotConfig is never read in Load, so it always keeps its hard-coded
            // mapping.
            IconReplaceRules = json.ReadDictionary<int, IList<int>>("IconReplaceRules", null);
        }
    }
}
