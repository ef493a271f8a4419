/*
 * Holds slot 344's custom config and fills it from JSON. Each of the three sections is read by its
 * key, and a factory lambda supplies a default object for it.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using TelmeRia.Slot.Slot.Slot307.Configs;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot344.Configs
{
    /// <summary>
    /// Slot 344's custom config (slot 307's cash icons, its four jackpots and its landing icons).
    /// </summary>
    public class Slot344Config : ICustomGameConfig
    {
        /// <summary>
        /// The initializers give usable objects before Load runs; Load replaces all three.
        /// </summary>
        public Slot307CashIconsConfig CashIcons { get; set; } = new Slot307CashIconsConfig();

        public Slot286JackpotConfig Jackpot { get; set; } = new Slot286JackpotConfig();

        public Slot344LandingConfig Landing { get; set; } = new Slot344LandingConfig();

        public void Load(JObject json)
        {
            CashIcons = JsonUtils.ReadObject(json, "cashIcons", () => new Slot307CashIconsConfig());
            // The default jackpot config maps indexes 0 to 3 one to one onto progressive ids 0 to
            // 3 and names them Mini, Minor, Major and Grand in that order. For example, index 2 is
            // progressive id 2, Major.
            Jackpot = JsonUtils.ReadObject(json, "jackpot", () => new Slot286JackpotConfig
            {
                JackpotProgressiveIds = new Dictionary<int, int> { { 0, 0 }, { 1, 1 }, { 2, 2 }, { 3, 3 } },
                JackpotIndexNames = new Dictionary<int, NamedJackpot>
                {
                    { 0, NamedJackpot.Mini },
                    { 1, NamedJackpot.Minor },
                    { 2, NamedJackpot.Major },
                    { 3, NamedJackpot.Grand },
                }
            });
            Landing = JsonUtils.ReadObject(json, "landing", () => new Slot344LandingConfig());
        }
    }
}
