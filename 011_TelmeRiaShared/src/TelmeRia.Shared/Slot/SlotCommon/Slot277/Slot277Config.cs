using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Bonus;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Progress;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Scatter;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.SuperFreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277
{
    /// <summary>The custom config of slot 277: one part for each feature, which Slot277BuilderModule registers.</summary>
    public class Slot277Config : ICustomGameConfig
    {
        public Slot277RegularConfig Regular { get; private set; } = new Slot277RegularConfig();

        public Slot277FreeSpinsConfig FreeSpins { get; private set; } = new Slot277FreeSpinsConfig();

        public Slot277SuperFreeSpinsConfig SuperFreeSpins { get; private set; } = new Slot277SuperFreeSpinsConfig();

        public Slot277SlotSwitcherConfig SlotSwitcher { get; private set; } = new Slot277SlotSwitcherConfig();

        public Slot277ScatterGameConfig Scatter { get; private set; } = new Slot277ScatterGameConfig();

        public Slot277ProgressConfig Progress { get; private set; } = new Slot277ProgressConfig();

        public Slot277BonusConfig Bonus { get; private set; } = new Slot277BonusConfig();

        public void Load(JObject json)
        {
            Regular = json.ReadObject("regular", () => new Slot277RegularConfig());
            FreeSpins = json.ReadObject("freeSpins", () => new Slot277FreeSpinsConfig());
            SuperFreeSpins = json.ReadObject("superFreeSpins", () => new Slot277SuperFreeSpinsConfig());
            SlotSwitcher = json.ReadObject("slotSwitcher", () => new Slot277SlotSwitcherConfig());
            Scatter = json.ReadObject("scatter", () => new Slot277ScatterGameConfig());
            Progress = json.ReadObject("progress", () => new Slot277ProgressConfig());
            Bonus = json.ReadObject("bonus", () => new Slot277BonusConfig());
        }
    }
}
