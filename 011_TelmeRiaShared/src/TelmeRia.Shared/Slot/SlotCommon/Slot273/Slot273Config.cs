using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Chest;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FakeReel;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273
{
    /// <summary>
    /// The custom config of slot 273 and the slots built on it (281, 316): one part for each feature, which their
    /// builder modules register.
    /// </summary>
    public class Slot273Config : ICustomGameConfig
    {
        public Slot273RegularConfig Regular { get; private set; } = new Slot273RegularConfig();

        public Slot273FreeSpinsConfig FreeSpins { get; private set; } = new Slot273FreeSpinsConfig();

        public Slot273FakeReelConfig FakeReelConfig { get; private set; } = new Slot273FakeReelConfig();

        public Slot273ScatterGameConfig ScatterGame { get; private set; } = new Slot273ScatterGameConfig();

        public Slot273SwitcherConfig Switcher { get; private set; } = new Slot273SwitcherConfig();

        public Slot273JackpotConfig JackpotConfig { get; private set; } = new Slot273JackpotConfig();

        public Slot273JackpotPanelConfig JackpotPanelConfig { get; private set; } = new Slot273JackpotPanelConfig();

        public Slot273ChestConfig ChestConfig { get; private set; } = new Slot273ChestConfig();

        public void Load(JObject json)
        {
            Regular = json.ReadObject("regular", () => new Slot273RegularConfig());
            FreeSpins = json.ReadObject("freeSpins", () => new Slot273FreeSpinsConfig());
            FakeReelConfig = json.ReadObject("fakeReelConfig", () => new Slot273FakeReelConfig());
            ScatterGame = json.ReadObject("scatterGame", () => new Slot273ScatterGameConfig());
            Switcher = json.ReadObject("switcher", () => new Slot273SwitcherConfig());
            JackpotConfig = json.ReadObject("jackpotConfig", () => new Slot273JackpotConfig());
            JackpotPanelConfig = json.ReadObject("jackpotPanelConfig", () => new Slot273JackpotPanelConfig());
            ChestConfig = json.ReadObject("chestConfig", () => new Slot273ChestConfig());
        }
    }
}
