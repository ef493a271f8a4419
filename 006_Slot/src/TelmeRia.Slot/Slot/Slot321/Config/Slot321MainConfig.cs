/*
 * Groups every configuration section for the game. The property initializers provide default
 * sections before Load runs. Load then reassigns each section from its own JSON key, passing a
 * factory that builds a default instance. The JSON keys differ from the property names, for
 * example "sticky" for StickyConfig and "wheelConfig" for WheelConfig. A section reference cached
 * before Load keeps pointing to the earlier object.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Components;
using Monosyne;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot321.Config;

public class Slot321MainConfig : ICustomGameConfig
{
    public Slot321SlotConfig SlotConfig { get; private set; } = new Slot321SlotConfig();
    public Slot321StickyIconsConfig StickyConfig { get; private set; } = new Slot321StickyIconsConfig();
    public Slot321AnticipationConfig AnticipationConfig { get; private set; } = new Slot321AnticipationConfig();
    public Slot321LandingIconsConfig LandingIconsConfig { get; private set; } = new Slot321LandingIconsConfig();
    public Slot321WheelConfig WheelConfig { get; private set; } = new Slot321WheelConfig();
    public Slot321NoWinViewReelsConfig NoWinViewReelsConfig { get; private set; } = new Slot321NoWinViewReelsConfig();

    public void Load(JObject json) {
        SlotConfig = JsonUtils.ReadObject(json, "slot", () => new Slot321SlotConfig());
        StickyConfig = JsonUtils.ReadObject(json, "sticky", () => new Slot321StickyIconsConfig());
        AnticipationConfig = JsonUtils.ReadObject(json, "anticipation", () => new Slot321AnticipationConfig());
        LandingIconsConfig = JsonUtils.ReadObject(json, "landingIcons", () => new Slot321LandingIconsConfig());
        WheelConfig = JsonUtils.ReadObject(json, "wheelConfig", () => new Slot321WheelConfig());
        NoWinViewReelsConfig = JsonUtils.ReadObject(json, "noWinViewReels", () => new Slot321NoWinViewReelsConfig());
    }
}
