using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot339.Configs;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot339
{
    /// <summary>
    /// Slot 339's custom config (game339_common/slot/custom_config.json): its icons, common settings, the engines of each
    /// game mode, the mystery icons' replacements and the jackpot panel's timings. A part the config lacks keeps its defaults.
    /// </summary>
    public class Slot339Config : ICustomGameConfig
    {
        public Slot339IconsConfig Icons { get; private set; } = new Slot339IconsConfig();
        public Slot339CommonConfig Common { get; private set; } = new Slot339CommonConfig();
        public Slot339SwitcherConfig SwitcherConfig { get; private set; } = new Slot339SwitcherConfig();
        public Slot339MysteryReplacementConfig MisteryReplacementConfig { get; private set; } = new Slot339MysteryReplacementConfig();
        public Slot339JackpotConfig JackpotConfig { get; private set; } = new Slot339JackpotConfig();

        public void Load(JObject json)
        {
            Icons = json.ReadObject("icons", () => new Slot339IconsConfig());
            Common = json.ReadObject("common", () => new Slot339CommonConfig());
            SwitcherConfig = json.ReadObject("switcher", () => new Slot339SwitcherConfig());
            MisteryReplacementConfig = json.ReadObject("replacements", () => new Slot339MysteryReplacementConfig());
            JackpotConfig = json.ReadObject("jackpot", () => new Slot339JackpotConfig());
        }
    }
}
