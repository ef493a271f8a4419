/*
 * Holds the game's config sections. Each section starts with a default at construction, and Load
 * replaces it by reading a named key from a JSON object. Each read is given a factory that builds
 * that section's default type.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot336.Configs;

namespace TelmeRia.Slot.Slot.Slot400.Config
{
    public class Slot400Config : ICustomGameConfig, ISlot336Config
    {
        public ISlot336SlotConfig SlotConfig { get; set; } = new Slot400SlotConfig();

        public Slot336SwitcherConfig SlotSwitcher { get; set; } = new Slot336SwitcherConfig();

        public ISlot336CashIconsConfig CashIconsConfig { get; set; } = new Slot400CashIconsConfig();

        public Slot305JackpotConfig Jackpot { get; set; } = new Slot305JackpotConfig();

        public Slot400IconsConfig Icons { get; set; } = new Slot400IconsConfig();

        public void Load(Newtonsoft.Json.Linq.JObject json)
        {
            SlotConfig = JsonUtils.ReadObject(
                json,
                "SlotConfig",
                () => new Slot400SlotConfig());

            // The JSON key is "Switcher", not the property name.
            SlotSwitcher = JsonUtils.ReadObject(
                json,
                "Switcher",
                () => new Slot336SwitcherConfig());

            CashIconsConfig = JsonUtils.ReadObject(
                json,
                "CashIconsConfig",
                () => new Slot400CashIconsConfig());

            Jackpot = JsonUtils.ReadObject(
                json,
                "Jackpot",
                () => new Slot305JackpotConfig());

            Icons = JsonUtils.ReadObject(
                json,
                "Icons",
                () => new Slot400IconsConfig());
            
            // ReSpinsFakeReels is read from a top-level key and stored on the SlotConfig object
            // loaded just above. This step must stay after the SlotConfig assignment, or replacing
            // SlotConfig would discard the value.
            SlotConfig.ReSpinsFakeReels = JsonUtils.ReadObject(
                json,
                "ReSpinsFakeReels",
                () => new Dictionary<string, List<List<int>>>());
        }
    }
}
