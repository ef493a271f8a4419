/*
 * Holds this slot's regular, switcher and free-spins configs, starting from the property defaults
 * and swapping each one for the object read from its own JSON key when Load runs.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot310.Configs
{
    public class Slot310Config : ICustomGameConfig
    {
        public ISlot310RegularConfig Regular { get; private set; } = new Slot310RegularConfig();

        public IDefaultSwitcherConfig Switcher { get; private set; } = new Slot310SwitcherConfig();

        public Slot310FreeSpinsConfig FreeSpins { get; private set; } = new Slot310FreeSpinsConfig();

        /// <summary>
        /// Load assigns new objects to all three properties, so references taken before Load still
        /// point at the old default instances.
        /// </summary>
        public void Load(JObject json)
        {
            Regular = JsonUtils.ReadObject(json, "regular", () => new Slot310RegularConfig());
            Switcher = JsonUtils.ReadObject(json, "switcher", () => new Slot310SwitcherConfig());
            FreeSpins = JsonUtils.ReadObject(json, "freeSpins", () => new Slot310FreeSpinsConfig());
        }
    }
}
