/*
 * Top-level custom game config for Slot408 whose parts start as fresh defaults. Load replaces
 * Icons, ParamsConfig and AnticipationConfig from the JSON sections "IconsConfig", "ParamsConfig"
 * and "AnticipatorConfig", passing a factory for a new default to each read. JackpotConfig is not
 * read from JSON and keeps its built-in tables.
 */
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot408.Anticipation;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot408.Configs
{
    public class Slot408MainConfig : ICustomGameConfig
    {
        public Slot408IconsConfig Icons { get; private set; } = new Slot408IconsConfig();
        public Slot408ParamsConfig ParamsConfig { get; private set; } = new Slot408ParamsConfig();
        public Slot408JackpotConfig JackpotConfig { get; private set; } = new Slot408JackpotConfig();
        public Slot408AnticipatorConfig AnticipationConfig { get; private set; } = new Slot408AnticipatorConfig();

        public void Load(JObject json)
        {
            Icons = json.ReadObject("IconsConfig", () => new Slot408IconsConfig());
            ParamsConfig = json.ReadObject("ParamsConfig", () => new Slot408ParamsConfig());
            AnticipationConfig = json.ReadObject("AnticipatorConfig", () => new Slot408AnticipatorConfig());
        }
    }
}
