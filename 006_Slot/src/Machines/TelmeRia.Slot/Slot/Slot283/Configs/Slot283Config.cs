/*
 * Holds the Slot283 game settings as seven sections and refills them from a JSON object. Every
 * property starts as a fresh default instance, so callers see non-null sections even before Load
 * runs. Load then replaces all seven sections, reading each one from its own key through
 * ReadObject with a factory that builds a default of the same type.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;
using TelmeRia.Slot.Slot.Slot283.FakeReels;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot283.Configs;

public class Slot283Config : ICustomGameConfig
{
    public Slot273RegularConfig          Regular        { get; private set; } = new();
    public Slot273FreeSpinsConfig        FreeSpins      { get; private set; } = new();
    public Slot273ScatterGameConfig      ScatterGame    { get; private set; } = new();
    public Slot273SwitcherConfig         Switcher       { get; private set; } = new();
    /// <summary>
    /// Exposed as the IJackpotConfig interface, but both the initial value and the Load factory
    /// create a Slot273JackpotConfig.
    /// </summary>
    public IJackpotConfig                JackpotConfig  { get; private set; } = new Slot273JackpotConfig();
    public Slot283SubstituteConfig SubstituteConfig { get; private set; } = new();
    public Slot283FakeReelsConfig FakeReelsConfig { get; private set; } = new();

    public void Load(JObject json)
    {
        Regular         = json.ReadObject("regular",               () => new Slot273RegularConfig());
        FreeSpins       = json.ReadObject("freeSpins",             () => new Slot273FreeSpinsConfig());
        ScatterGame     = json.ReadObject("scatterGame",           () => new Slot273ScatterGameConfig());
        Switcher        = json.ReadObject("switcher",              () => new Slot273SwitcherConfig());
        JackpotConfig   = json.ReadObject("jackpotConfig",         () => new Slot273JackpotConfig());
        // The substitute and fake-reels sections use Slot283 types, while the other five use the
        // shared Slot273 configs.
        SubstituteConfig = json.ReadObject("substituteConfig", () => new Slot283SubstituteConfig());
        FakeReelsConfig = json.ReadObject("fakeReelsConfig", () => new Slot283FakeReelsConfig());
    }
}
