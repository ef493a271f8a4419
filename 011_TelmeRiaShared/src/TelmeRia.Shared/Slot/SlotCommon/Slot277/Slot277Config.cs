/*
 * Holds slot 277's settings as seven separately typed parts, each built with its own defaults when
 * the object is created and then replaced in Load from the JSON object's matching camelCase key.
 * Callers read the parts through the getters. Load must run before the parts are read if the
 * slot's own values are wanted.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Bonus;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Progress;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Scatter;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.SuperFreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277
{
    /// <summary>
    /// The custom config of slot 277: the regular game, the free spins and the super free spins, the scatter game,
    /// the slot switcher, the bonus wheel and the progress. A part the slot's config does not give keeps its defaults.
    /// </summary>
    public class Slot277Config : ICustomGameConfig
    {
        /// <summary>
        /// The setters are private, so after construction only Load replaces these parts. Code that
        /// kept a reference to a part from before Load still holds the old object.
        /// </summary>
        public Slot277RegularConfig Regular { get; private set; } = new Slot277RegularConfig();
        public Slot277FreeSpinsConfig FreeSpins { get; private set; } = new Slot277FreeSpinsConfig();
        public Slot277SuperFreeSpinsConfig SuperFreeSpins { get; private set; } = new Slot277SuperFreeSpinsConfig();
        public Slot277ScatterGameConfig Scatter { get; private set; } = new Slot277ScatterGameConfig();
        public Slot277SlotSwitcherConfig SlotSwitcher { get; private set; } = new Slot277SlotSwitcherConfig();
        public Slot277BonusConfig Bonus { get; private set; } = new Slot277BonusConfig();
        public Slot277ProgressConfig Progress { get; private set; } = new Slot277ProgressConfig();

        /// <summary>
        /// Each of the seven parts is read independently. A new part needs both a property and a
        /// line here with its key.
        /// </summary>
        public void Load(JObject json)
        {
            Regular = json.ReadObject("regular", () => new Slot277RegularConfig());
            FreeSpins = json.ReadObject("freeSpins", () => new Slot277FreeSpinsConfig());
            SuperFreeSpins = json.ReadObject("superFreeSpins", () => new Slot277SuperFreeSpinsConfig());
            // The key is "scatter", while slot 273's config reads its scatter game from
            // "scatterGame".
            Scatter = json.ReadObject("scatter", () => new Slot277ScatterGameConfig());
            SlotSwitcher = json.ReadObject("slotSwitcher", () => new Slot277SlotSwitcherConfig());
            Bonus = json.ReadObject("bonus", () => new Slot277BonusConfig());
            Progress = json.ReadObject("progress", () => new Slot277ProgressConfig());
        }
    }
}
