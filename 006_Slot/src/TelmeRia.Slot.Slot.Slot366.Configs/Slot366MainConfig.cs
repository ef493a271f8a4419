/*
 * Root of the game's configuration, holding one object per section. Each property starts with a
 * default instance, so readers get usable values before Load runs. Load then replaces every
 * section from its JSON key through ReadObject, each call given a factory that builds the same
 * default type.
 */
using TelmeRia.Shared.Slot.Config;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366MainConfig : ICustomGameConfig
    {
        /// <summary>
        /// Setters are private, so only Load can swap section objects after construction.
        /// </summary>
        public Slot366IconsConfig Icons { get; private set; } = new Slot366IconsConfig();

        public Slot366ParamsConfig ParamsConfig { get; private set; } = new Slot366ParamsConfig();

        public Slot366SwitcherConfig SwitcherConfig { get; private set; } = new Slot366SwitcherConfig();

        public Slot366RespinsFakeReelsConfig RespinsFakeReelsConfig { get; private set; } = new Slot366RespinsFakeReelsConfig();

        public Slot366RespinsModeConfig RespinsModeConfig { get; private set; } = new Slot366RespinsModeConfig();
        
        public Slot366MysteryReplacementConfig MysteryReplacementConfig { get; private set; } = new Slot366MysteryReplacementConfig();

        public Slot366ProgressionConfig ProgressionConfig { get; private set; } = new Slot366ProgressionConfig();
        
        public Slot366JackpotsConfig JackpotsConfig { get; private set; } = new Slot366JackpotsConfig();

        public Slot366GameFieldsConfig GameFieldsConfig { get; private set; } = new Slot366GameFieldsConfig();

        /// <summary>
        /// Assigns new instances rather than editing the old ones, so code that kept a section
        /// reference from before Load still sees the earlier object. Keys differ from property
        /// names in several places, such as "reSpinsConfig" for RespinsModeConfig and
        /// "replacements" for MysteryReplacementConfig.
        /// </summary>
        public void Load(JObject json)
        {
            Icons = json.ReadObject("icons", () => new Slot366IconsConfig());
            ParamsConfig = json.ReadObject("params", () => new Slot366ParamsConfig());
            SwitcherConfig = json.ReadObject("switcher", () => new Slot366SwitcherConfig());
            RespinsFakeReelsConfig = json.ReadObject("reSpinsFakeReels", () => new Slot366RespinsFakeReelsConfig());
            RespinsModeConfig = json.ReadObject("reSpinsConfig", () => new Slot366RespinsModeConfig());
            MysteryReplacementConfig = json.ReadObject("replacements", () => new Slot366MysteryReplacementConfig());
            ProgressionConfig = json.ReadObject("progression", () => new Slot366ProgressionConfig());
            JackpotsConfig = json.ReadObject("jackpots", () => new Slot366JackpotsConfig());
            GameFieldsConfig = json.ReadObject("gameFields", () => new Slot366GameFieldsConfig());
        }
    }
}
