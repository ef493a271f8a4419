/*
 * Root config for this slot. Load reads the ParamsConfig, IconsConfig and SwitcherConfig sections
 * and the LandingIcons map from one JSON object, passing a factory of a new empty object for each
 * section.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Components.LandingAnimator;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409MainConfig : ICustomGameConfig
{
    public Slot409ParamsConfig ParamsConfig { get; private set; } = new();
    public Slot409IconsConfig IconsConfig { get; private set; } = new();
    public Slot409SwitcherConfig SwitcherConfig { get; private set; } = new();
    public Slot409LandingIconsConfig LandingIconsConfig { get; private set; } = new();

    public void Load(JObject json)
    {
        ParamsConfig = json.ReadObject("ParamsConfig", () => new Slot409ParamsConfig());
        IconsConfig = json.ReadObject("IconsConfig", () => new Slot409IconsConfig());
        SwitcherConfig = json.ReadObject("SwitcherConfig", () => new Slot409SwitcherConfig());
        // Only the dictionary is replaced, so the LandingIconsConfig instance stays the same
        // object and anything already holding it sees the loaded map.
        LandingIconsConfig.LandingIcons = json.ReadDictionary<LandingIconType, IList<int>>("LandingIcons", null);
    }
}
