/*
 * Groups this slot's config sections, each with a default, and fills them from JSON in Load. Each
 * section is read from its own key, with a factory supplying the fallback object. SwitcherConfig
 * is not read in Load and keeps its default.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot401.Configs
{
    public class Slot401MainConfig : ICustomGameConfig
    {
        public Slot401IconsConfig Icons { get; private set; } = new Slot401IconsConfig();

        public Slot401ParamsConfig ParamsConfig { get; private set; } = new Slot401ParamsConfig();

        public Slot401AnticipationConfig AnticipationConfig { get; private set; } = new Slot401AnticipationConfig();

        public Slot401SwitcherConfig SwitcherConfig { get; private set; } = new Slot401SwitcherConfig();

        public Slot401JackpotsConfig JackpotsConfig { get; private set; } = new Slot401JackpotsConfig();

        public void Load(JObject json)
        {
            // The params section comes from the "SlotConfig" key.
            ParamsConfig = JsonUtils.ReadObject(json, "SlotConfig", () => new Slot401ParamsConfig());
            Icons = JsonUtils.ReadObject(json, "icons", () => new Slot401IconsConfig());
            AnticipationConfig = JsonUtils.ReadObject(json, "anticipation", () => new Slot401AnticipationConfig());
            JackpotsConfig = JsonUtils.ReadObject(json, "jackpotsConfig", () => new Slot401JackpotsConfig());
        }
    }
}
